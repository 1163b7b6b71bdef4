/*
 * Answers one SOAP request by passing a caller's field definition to the library's
 * AbEntryAccess.UdfDefinitionAppliesToIndividual check and returning that check's bool in
 * ReturnValue. The data moves in three steps inside one try block. First the web-service
 * UdfDefinition, and its Field when that field is modifiable, is copied into new library objects,
 * with the branch chosen by exact runtime type. Then the library is called with those objects.
 * Finally the library objects are copied back into the caller's udfDef, replacing its Field and
 * Items with new web-service instances. The only state shared between the steps is the local
 * hUdfDef, and an MxException from any step becomes an ErrorMessage with a false return.
 */
using System.Web;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

/// <summary>
/// The WS-I Basic Profile 1.1 binding limits the SOAP shapes this method may use. It also keeps the
/// namespace below stable for generated client proxies.
/// </summary>
public partial class ValrariaWebServiceData : WebService
{
    /// <summary>
    /// With ref and out, ASP.NET Web Services sends udfDef and ReturnValue in the request and
    /// writes them back into the response. The caller therefore receives the definition as the
    /// library left it.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessUdfDefinitionAppliesToIndividual(ref UdfDefinition udfDef, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true and turns false only in the MxException handler. When this is false,
        // ReturnValue and udfDef are left as they stood when the exception was thrown.
        bool retVal = true;
        // An out parameter must be assigned on every path. Null tells the caller that no library
        // error occurred.
        errMsg = null;

        // The copy into library objects only reads from udfDef and only writes to hUdfDef. An
        // exception raised before the library call therefore leaves udfDef exactly as the caller
        // sent it. Only after the call does the method start writing into udfDef. A failure during
        // that copy-back can leave some properties updated from the library and others still as
        // sent. The try block also needs udfDef and udfDef.Field to be non-null on entry, because
        // udfDef.GetType() and Field.Modifiable are read with no null check.
        try
        {
            // We must convert the web service's object into a core object for the core API call
            Valraria.Data.UdfDefinition hUdfDef = null;

            // The check uses the exact runtime type, not "is", so a subclass of KeyFieldDefinition
            // goes down the plain UdfDefinition path. Only this path creates a library
            // KeyFieldDefinition and copies KeyFieldSortValue.
            if (udfDef.GetType() == typeof(KeyFieldDefinition))
            {
                // hUdfDef is declared as the library's base UdfDefinition but holds a library
                // KeyFieldDefinition from here on, so the casts in the following lines always
                // succeed. That runtime type also picks the copy-back branch after the call. The
                // library receives the reference by value and cannot rebind this local, so hUdfDef
                // is still a KeyFieldDefinition afterwards. The copy-back's casts of udfDef to
                // KeyFieldDefinition are valid for the same reason, because this branch runs only
                // when udfDef's exact type is KeyFieldDefinition.
                hUdfDef = new Valraria.Data.KeyFieldDefinition();
                // KeyFieldSortValue is the one property this path sends that the base path has no
                // equivalent for. A null from the caller is skipped, so the library object keeps
                // the value its constructor gave it. After the call the property is copied back
                // unconditionally, so the caller sees the library's value either way. The
                // properties assigned after it are plain copies with no dependency on one another,
                // so their order does not matter.
                if (((KeyFieldDefinition)udfDef).KeyFieldSortValue != null) ((Valraria.Data.KeyFieldDefinition)hUdfDef).KeyFieldSortValue = ((KeyFieldDefinition)udfDef).KeyFieldSortValue;
                ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).UserClass = ((KeyFieldDefinition)udfDef).UserClass;
                ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).UserInt = ((KeyFieldDefinition)udfDef).UserInt;
                ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Inactive = ((KeyFieldDefinition)udfDef).Inactive;
                ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).InInactiveFolder = ((KeyFieldDefinition)udfDef).InInactiveFolder;
                ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Mandatory = ((KeyFieldDefinition)udfDef).Mandatory;
                ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Tag = ((KeyFieldDefinition)udfDef).Tag;
                ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Key = ((KeyFieldDefinition)udfDef).Key;
                // The field value is copied only when the caller's field reports itself as
                // modifiable.
                if (((KeyFieldDefinition)udfDef).Field.Modifiable == true)
                {
                    // (KeyFieldDefinition.Field) Copy the types of MxField objects
                    if (((KeyFieldDefinition)udfDef).Field.GetType() == typeof(MxInteger))
                    {
                        ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field = new Valraria.Data.MxInteger();
                        ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Value = ((MxInteger)((KeyFieldDefinition)udfDef).Field).Value;
                        ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Tag = ((MxInteger)((KeyFieldDefinition)udfDef).Field).Tag;
                    }
                    else if (((KeyFieldDefinition)udfDef).Field.GetType() == typeof(MxString))
                    {
                        ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field = new Valraria.Data.MxString();
                        // A null string from the caller is not copied, so the library object keeps
                        // its own default value. A non-null value, including an empty string,
                        // overwrites that default.
                        if (((MxString)((KeyFieldDefinition)udfDef).Field).Value != null)
                        {
                            ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Value = ((MxString)((KeyFieldDefinition)udfDef).Field).Value;
                        }
                        ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Tag = ((MxString)((KeyFieldDefinition)udfDef).Field).Tag;
                    }
                    else if (((KeyFieldDefinition)udfDef).Field.GetType() == typeof(MxBoolean))
                    {
                        ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field = new Valraria.Data.MxBoolean();
                        ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Value = ((MxBoolean)((KeyFieldDefinition)udfDef).Field).Value;
                        ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Tag = ((MxBoolean)((KeyFieldDefinition)udfDef).Field).Tag;
                    }
                    else if (((KeyFieldDefinition)udfDef).Field.GetType() == typeof(MxDouble))
                    {
                        ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field = new Valraria.Data.MxDouble();
                        ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Value = ((MxDouble)((KeyFieldDefinition)udfDef).Field).Value;
                        ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Tag = ((MxDouble)((KeyFieldDefinition)udfDef).Field).Tag;
                    }
                    else if (((KeyFieldDefinition)udfDef).Field.GetType() == typeof(MxDateTime))
                    {
                        ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field = new Valraria.Data.MxDateTime();
                        // TimeValue, DateValue and Value are each copied only when they are
                        // non-null, so any part the caller leaves null keeps the library default.
                        // Value is copied after the date and time parts, so when all three are
                        // sent, Value is the last one written.
                        if (((MxDateTime)((KeyFieldDefinition)udfDef).Field).TimeValue != null)
                        {
                            ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).TimeValue = ((MxDateTime)((KeyFieldDefinition)udfDef).Field).TimeValue;
                        }
                        // A null DateValue leaves the library's date part untouched.
                        if (((MxDateTime)((KeyFieldDefinition)udfDef).Field).DateValue != null)
                        {
                            ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).DateValue = ((MxDateTime)((KeyFieldDefinition)udfDef).Field).DateValue;
                        }
                        // Value is written last, so when it is set it is the last value the
                        // library object receives in this block.
                        if (((MxDateTime)((KeyFieldDefinition)udfDef).Field).Value != null)
                        {
                            ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Value = ((MxDateTime)((KeyFieldDefinition)udfDef).Field).Value;
                        }
                        ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Tag = ((MxDateTime)((KeyFieldDefinition)udfDef).Field).Tag;
                    }
                    else if (((KeyFieldDefinition)udfDef).Field.GetType() == typeof(MxLong))
                    {
                        ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field = new Valraria.Data.MxLong();
                        ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Value = ((MxLong)((KeyFieldDefinition)udfDef).Field).Value;
                        ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Tag = ((MxLong)((KeyFieldDefinition)udfDef).Field).Tag;
                    }
                    else if (((KeyFieldDefinition)udfDef).Field.GetType() == typeof(MxTable))
                    {
                        ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field = new Valraria.Data.MxTable();
                        ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Tag = ((MxTable)((KeyFieldDefinition)udfDef).Field).Tag;
                    }
                    else
                    {
                        ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field.Tag = ((KeyFieldDefinition)udfDef).Field.Tag;
                    }
                }
            }
            else
            {
                // This is the path for the base type and for any type that is not exactly
                // KeyFieldDefinition. It copies only the settable properties that the caller is
                // allowed to supply.
                hUdfDef = new Valraria.Data.UdfDefinition();
                // These seven assignments are the only definition-level data the library receives
                // on this path, and they match the key-field branch apart from KeyFieldSortValue.
                // CodeId, TypeId, DataType, Owner, Folder, FieldName, Modifiable, the styles and
                // Items are never copied in. They only flow back from the library, so a caller
                // cannot set them through this method. UserClass is read back from hUdfDef after
                // the call, so it round-trips and the caller gets the library's value.
                hUdfDef.UserClass = udfDef.UserClass;
                // UserInt round-trips the same way as UserClass. It is sent as received with no
                // range check here, and the value returned is whatever hUdfDef holds once the
                // library call has finished.
                hUdfDef.UserInt = udfDef.UserInt;
                // Inactive, InInactiveFolder and Mandatory are sent as received and copied back
                // from hUdfDef after the call. A caller that compares the response with its
                // request can therefore see whether the library changed any of them.
                hUdfDef.Inactive = udfDef.Inactive;
                // InInactiveFolder is copied in independently of Inactive. This method does not
                // check the two values against each other.
                hUdfDef.InInactiveFolder = udfDef.InInactiveFolder;
                // This is the definition-level Mandatory. The field has its own Mandatory, which
                // is never copied in but is returned from the library's field after the call. The
                // two values can therefore differ in the response.
                hUdfDef.Mandatory = udfDef.Mandatory;
                // Tag is handed to the library and read back unchanged unless the library alters
                // it. This method never inspects Tag, so the caller can use it to carry its own
                // marker through the round trip.
                hUdfDef.Tag = udfDef.Tag;
                // Key is sent in and, after the call, overwritten in udfDef from hUdfDef. Any
                // change the library makes to it is what the caller receives. If the caller's
                // field is not modifiable, no field is assigned below, and hUdfDef.Field stays
                // whatever the library's constructor left there. The copy-back then reports that
                // field, or null if there is none.
                hUdfDef.Key = udfDef.Key;
                // The field value is copied only when the caller's field reports itself as
                // modifiable.
                if (udfDef.Field.Modifiable == true)
                {
                    // (UdfDefinition.Field) Copy the types of Field objects
                    if (udfDef.Field.GetType() == typeof(MxInteger))
                    {
                        // Assigning a new library MxInteger replaces any Field the library's
                        // constructor created, so the call sees a fresh field carrying only Value
                        // and Tag. MinimumValue, MaximumValue, FieldName and the option-list
                        // settings the caller sends are never copied in. Those limits only travel
                        // outward, from the library's field back into the response. Value is
                        // copied without a null check.
                        hUdfDef.Field = new Valraria.Data.MxInteger();
                        ((Valraria.Data.MxInteger)hUdfDef.Field).Value = ((MxInteger)udfDef.Field).Value;
                        ((Valraria.Data.MxField)((Valraria.Data.MxInteger)hUdfDef.Field)).Tag = ((MxInteger)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxString))
                    {
                        // Only Value and Tag reach the library's string field. MaximumCharacters,
                        // MinimumCharacters, MustBeUserKey and MustBeUserOrGroupKey from the
                        // caller are ignored. For example, a caller that sends MaximumCharacters
                        // set to 5 and a ten-character Value still passes all ten characters on.
                        // Any length limit is applied, if at all, by the library.
                        hUdfDef.Field = new Valraria.Data.MxString();
                        // A null caller string keeps the library default. An empty string replaces
                        // it.
                        if (((MxString)udfDef.Field).Value != null)
                        {
                            ((Valraria.Data.MxString)hUdfDef.Field).Value = ((MxString)udfDef.Field).Value;
                        }
                        ((Valraria.Data.MxField)((Valraria.Data.MxString)hUdfDef.Field)).Tag = ((MxString)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxBoolean))
                    {
                        // The boolean value is copied without the null check used for strings and
                        // date/times. The caller's value, whatever it is, always overwrites the
                        // library default here.
                        hUdfDef.Field = new Valraria.Data.MxBoolean();
                        ((Valraria.Data.MxBoolean)hUdfDef.Field).Value = ((MxBoolean)udfDef.Field).Value;
                        ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)hUdfDef.Field)).Tag = ((MxBoolean)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxDouble))
                    {
                        // Only Value and Tag go in. DecimalPlaces, MinimumValue and MaximumValue
                        // from the caller are dropped and are later replaced in the response by
                        // the library's own settings.
                        hUdfDef.Field = new Valraria.Data.MxDouble();
                        ((Valraria.Data.MxDouble)hUdfDef.Field).Value = ((MxDouble)udfDef.Field).Value;
                        ((Valraria.Data.MxField)((Valraria.Data.MxDouble)hUdfDef.Field)).Tag = ((MxDouble)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxDateTime))
                    {
                        // Besides the three date/time parts and Tag, nothing else from the
                        // caller's date/time field reaches the library. NullPossible is not sent.
                        // The three pattern properties are not sent either, since the copy-back
                        // takes them from static members of the library class rather than from any
                        // instance.
                        hUdfDef.Field = new Valraria.Data.MxDateTime();
                        // Each part of the date/time is copied only when it is non-null, in the
                        // order time, date, then Value.
                        if (((MxDateTime)udfDef.Field).TimeValue != null)
                        {
                            ((Valraria.Data.MxDateTime)hUdfDef.Field).TimeValue = ((MxDateTime)udfDef.Field).TimeValue;
                        }
                        // Example: a caller that sends DateValue set but TimeValue and Value null
                        // gives the library a field whose only caller-supplied part is the date.
                        // Whether the library then derives Value from that date is decided inside
                        // the library, not here.
                        if (((MxDateTime)udfDef.Field).DateValue != null)
                        {
                            ((Valraria.Data.MxDateTime)hUdfDef.Field).DateValue = ((MxDateTime)udfDef.Field).DateValue;
                        }
                        // If the caller leaves all three parts null, only Tag is copied, and the
                        // library field keeps the values its constructor gave it.
                        if (((MxDateTime)udfDef.Field).Value != null)
                        {
                            ((Valraria.Data.MxDateTime)hUdfDef.Field).Value = ((MxDateTime)udfDef.Field).Value;
                        }
                        ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)hUdfDef.Field)).Tag = ((MxDateTime)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxLong))
                    {
                        // Handled like the integer case. Value and Tag go in, and the caller's
                        // MinimumValue and MaximumValue are not sent.
                        hUdfDef.Field = new Valraria.Data.MxLong();
                        ((Valraria.Data.MxLong)hUdfDef.Field).Value = ((MxLong)udfDef.Field).Value;
                        ((Valraria.Data.MxField)((Valraria.Data.MxLong)hUdfDef.Field)).Tag = ((MxLong)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxTable))
                    {
                        // Only Tag is copied. Any options the caller put in the table's Items
                        // never reach the library. The response's table options are rebuilt
                        // entirely from the library's list after the call.
                        hUdfDef.Field = new Valraria.Data.MxTable();
                        ((Valraria.Data.MxField)((Valraria.Data.MxTable)hUdfDef.Field)).Tag = ((MxTable)udfDef.Field).Tag;
                    }
                    else
                    {
                        // For field types not listed above, only Tag is copied. The type-specific
                        // value of such a field is not sent to the library.
                        hUdfDef.Field.Tag = udfDef.Field.Tag;
                    }
                }
            }
            // ReturnValue carries the library's answer to the question. The method's bool return
            // only says whether the call finished without an MxException. The library may change
            // hUdfDef, so everything after this line copies from hUdfDef, not from what the caller
            // sent.
            ReturnValue = Valraria.Data.AbEntryAccess.UdfDefinitionAppliesToIndividual(hUdfDef);

            // We must convert the core object into a web service object for the return value
            if (hUdfDef.GetType() == typeof(Valraria.Data.KeyFieldDefinition))
            {
                ((KeyFieldDefinition)udfDef).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)hUdfDef).KeyFieldSortValue;
                ((KeyFieldDefinition)udfDef).CodeId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).CodeId;
                ((KeyFieldDefinition)udfDef).AnnuallyRecurringNoYear = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).AnnuallyRecurringNoYear;
                ((KeyFieldDefinition)udfDef).AnnuallyRecurringWithYear = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).AnnuallyRecurringWithYear;
                ((KeyFieldDefinition)udfDef).MaximumCharacters = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).MaximumCharacters;
                ((KeyFieldDefinition)udfDef).Encrypted = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Encrypted;
                ((KeyFieldDefinition)udfDef).AlternateSortValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).AlternateSortValue;
                ((KeyFieldDefinition)udfDef).UserClass = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).UserClass;
                ((KeyFieldDefinition)udfDef).UserInt = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).UserInt;
                ((KeyFieldDefinition)udfDef).Items = new Option[((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Items.Count];
                // This loop rebuilds the key field definition's own Items, in the same way as the
                // plain UdfDefinition branch. The array is sized from Count before the loop, and
                // the loop bound reads Count again on every pass. Example: a library list of 3
                // gives a 3-element array filled at kintOpts 0, 1 and 2. An empty list gives a
                // zero-length array that holds no options.
                for (int kintOpts = 0; kintOpts < ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Items.Count; kintOpts++)
                {
                    ((KeyFieldDefinition)udfDef).Items[kintOpts] = new Option();
                    ((KeyFieldDefinition)udfDef).Items[kintOpts].Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Items[kintOpts].Tag;
                    ((KeyFieldDefinition)udfDef).Items[kintOpts].Default = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Items[kintOpts].Default;
                    ((KeyFieldDefinition)udfDef).Items[kintOpts].Inactive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Items[kintOpts].Inactive;
                    ((KeyFieldDefinition)udfDef).Items[kintOpts].AlternateSortValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Items[kintOpts].AlternateSortValue;
                    ((KeyFieldDefinition)udfDef).Items[kintOpts].FieldValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Items[kintOpts].FieldValue;
                    ((KeyFieldDefinition)udfDef).Items[kintOpts].DisplayValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Items[kintOpts].DisplayValue;
                    ((KeyFieldDefinition)udfDef).Items[kintOpts].InternalOptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Items[kintOpts].InternalOptionListId;
                    ((KeyFieldDefinition)udfDef).Items[kintOpts].OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Items[kintOpts].OptionListId;

                    ((KeyFieldDefinition)udfDef).Items[kintOpts].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Items[kintOpts]).OwnerAddressBook;
                    ((KeyFieldDefinition)udfDef).Items[kintOpts].Key = ((Valraria.Data.MxObject)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Items[kintOpts]).Key;
                }

                ((KeyFieldDefinition)udfDef).TypeId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).TypeId;
                ((KeyFieldDefinition)udfDef).DataType = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).DataType;
                ((KeyFieldDefinition)udfDef).Owner = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Owner;
                ((KeyFieldDefinition)udfDef).Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Key;
                ((KeyFieldDefinition)udfDef).Folder = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Folder;
                ((KeyFieldDefinition)udfDef).FormulaStyle = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).FormulaStyle;
                ((KeyFieldDefinition)udfDef).YesNoStyle = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).YesNoStyle;
                ((KeyFieldDefinition)udfDef).SingleSelect = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).SingleSelect;
                ((KeyFieldDefinition)udfDef).Inactive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Inactive;
                ((KeyFieldDefinition)udfDef).InInactiveFolder = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).InInactiveFolder;
                ((KeyFieldDefinition)udfDef).Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Mandatory;
                ((KeyFieldDefinition)udfDef).Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Modifiable;
                ((KeyFieldDefinition)udfDef).FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).FieldName;
                ((KeyFieldDefinition)udfDef).Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Tag;
                // (KeyFieldDefinition.Field) Copy the types of MxField objects
                if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field == null)
                {
                    ((KeyFieldDefinition)udfDef).Field = null;
                }
                else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field.GetType() == typeof(Valraria.Data.MxInteger))
                {
                    ((KeyFieldDefinition)udfDef).Field = new MxInteger();
                    ((MxInteger)((KeyFieldDefinition)udfDef).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Value;
                    ((MxInteger)((KeyFieldDefinition)udfDef).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).MaximumValue;
                    ((MxInteger)((KeyFieldDefinition)udfDef).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).MinimumValue;
                    ((MxInteger)((KeyFieldDefinition)udfDef).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Key; 
                    ((MxInteger)((KeyFieldDefinition)udfDef).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).OptionListDefined; 
                    ((MxInteger)((KeyFieldDefinition)udfDef).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).OptionListExclusive; 
                    ((MxInteger)((KeyFieldDefinition)udfDef).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Mandatory; 
                    ((MxInteger)((KeyFieldDefinition)udfDef).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).OptionListId; 
                    ((MxInteger)((KeyFieldDefinition)udfDef).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).ResourceId; 
                    ((MxInteger)((KeyFieldDefinition)udfDef).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Modifiable; 
                    ((MxInteger)((KeyFieldDefinition)udfDef).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).FieldLabel; 
                    ((MxInteger)((KeyFieldDefinition)udfDef).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).FieldName;
                    ((MxInteger)((KeyFieldDefinition)udfDef).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Tag; 
                }
                else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field.GetType() == typeof(Valraria.Data.MxString))
                {
                    ((KeyFieldDefinition)udfDef).Field = new MxString();
                    ((MxString)((KeyFieldDefinition)udfDef).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).MustBeUserOrGroupKey;
                    ((MxString)((KeyFieldDefinition)udfDef).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).MustBeUserKey;
                    ((MxString)((KeyFieldDefinition)udfDef).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).MaximumCharacters;
                    ((MxString)((KeyFieldDefinition)udfDef).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).MinimumCharacters;
                    ((MxString)((KeyFieldDefinition)udfDef).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Value;
                    ((MxString)((KeyFieldDefinition)udfDef).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Key;
                    ((MxString)((KeyFieldDefinition)udfDef).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).OptionListDefined;
                    ((MxString)((KeyFieldDefinition)udfDef).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).OptionListExclusive;
                    ((MxString)((KeyFieldDefinition)udfDef).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Mandatory;
                    ((MxString)((KeyFieldDefinition)udfDef).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).OptionListId;
                    ((MxString)((KeyFieldDefinition)udfDef).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).ResourceId;
                    ((MxString)((KeyFieldDefinition)udfDef).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Modifiable;
                    ((MxString)((KeyFieldDefinition)udfDef).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).FieldLabel;
                    ((MxString)((KeyFieldDefinition)udfDef).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).FieldName;
                    ((MxString)((KeyFieldDefinition)udfDef).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Tag;   
                }
                else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                {
                    ((KeyFieldDefinition)udfDef).Field = new MxBoolean();
                    ((MxBoolean)((KeyFieldDefinition)udfDef).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Value;
                    ((MxBoolean)((KeyFieldDefinition)udfDef).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Key;
                    ((MxBoolean)((KeyFieldDefinition)udfDef).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).OptionListDefined;
                    ((MxBoolean)((KeyFieldDefinition)udfDef).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).OptionListExclusive;
                    ((MxBoolean)((KeyFieldDefinition)udfDef).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Mandatory;
                    ((MxBoolean)((KeyFieldDefinition)udfDef).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).OptionListId;
                    ((MxBoolean)((KeyFieldDefinition)udfDef).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).ResourceId;
                    ((MxBoolean)((KeyFieldDefinition)udfDef).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Modifiable;
                    ((MxBoolean)((KeyFieldDefinition)udfDef).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).FieldLabel;
                    ((MxBoolean)((KeyFieldDefinition)udfDef).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).FieldName;
                    ((MxBoolean)((KeyFieldDefinition)udfDef).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Tag;   
                }
                else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field.GetType() == typeof(Valraria.Data.MxDouble))
                {
                    ((KeyFieldDefinition)udfDef).Field = new MxDouble();
                    ((MxDouble)((KeyFieldDefinition)udfDef).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).DecimalPlaces;
                    ((MxDouble)((KeyFieldDefinition)udfDef).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).MaximumValue;
                    ((MxDouble)((KeyFieldDefinition)udfDef).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).MinimumValue;
                    ((MxDouble)((KeyFieldDefinition)udfDef).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Value;
                    ((MxDouble)((KeyFieldDefinition)udfDef).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Key;
                    ((MxDouble)((KeyFieldDefinition)udfDef).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).OptionListDefined;
                    ((MxDouble)((KeyFieldDefinition)udfDef).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).OptionListExclusive;
                    ((MxDouble)((KeyFieldDefinition)udfDef).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Mandatory;
                    ((MxDouble)((KeyFieldDefinition)udfDef).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).OptionListId;
                    ((MxDouble)((KeyFieldDefinition)udfDef).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).ResourceId;
                    ((MxDouble)((KeyFieldDefinition)udfDef).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Modifiable;
                    ((MxDouble)((KeyFieldDefinition)udfDef).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).FieldLabel;
                    ((MxDouble)((KeyFieldDefinition)udfDef).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).FieldName;
                    ((MxDouble)((KeyFieldDefinition)udfDef).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Tag;   
                }
                else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                {
                    ((KeyFieldDefinition)udfDef).Field = new MxDateTime();
                    ((MxDateTime)((KeyFieldDefinition)udfDef).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).NullPossible;
                    ((MxDateTime)((KeyFieldDefinition)udfDef).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).TimeValue;
                    ((MxDateTime)((KeyFieldDefinition)udfDef).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).DateValue;
                    ((MxDateTime)((KeyFieldDefinition)udfDef).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Value;
                    ((MxDateTime)((KeyFieldDefinition)udfDef).Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    ((MxDateTime)((KeyFieldDefinition)udfDef).Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    ((MxDateTime)((KeyFieldDefinition)udfDef).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ((MxDateTime)((KeyFieldDefinition)udfDef).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Key;
                    ((MxDateTime)((KeyFieldDefinition)udfDef).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).OptionListDefined;
                    ((MxDateTime)((KeyFieldDefinition)udfDef).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).OptionListExclusive;
                    ((MxDateTime)((KeyFieldDefinition)udfDef).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Mandatory;
                    ((MxDateTime)((KeyFieldDefinition)udfDef).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).OptionListId;
                    ((MxDateTime)((KeyFieldDefinition)udfDef).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).ResourceId;
                    ((MxDateTime)((KeyFieldDefinition)udfDef).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Modifiable;
                    ((MxDateTime)((KeyFieldDefinition)udfDef).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).FieldLabel;
                    ((MxDateTime)((KeyFieldDefinition)udfDef).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).FieldName;
                    ((MxDateTime)((KeyFieldDefinition)udfDef).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Tag;   
                }
                else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field.GetType() == typeof(Valraria.Data.MxLong))
                {
                    ((KeyFieldDefinition)udfDef).Field = new MxLong();
                    ((MxLong)((KeyFieldDefinition)udfDef).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).MaximumValue;
                    ((MxLong)((KeyFieldDefinition)udfDef).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).MinimumValue;
                    ((MxLong)((KeyFieldDefinition)udfDef).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Value;
                    ((MxLong)((KeyFieldDefinition)udfDef).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Key;
                    ((MxLong)((KeyFieldDefinition)udfDef).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).OptionListDefined;
                    ((MxLong)((KeyFieldDefinition)udfDef).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).OptionListExclusive;
                    ((MxLong)((KeyFieldDefinition)udfDef).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Mandatory;
                    ((MxLong)((KeyFieldDefinition)udfDef).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).OptionListId;
                    ((MxLong)((KeyFieldDefinition)udfDef).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).ResourceId;
                    ((MxLong)((KeyFieldDefinition)udfDef).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Modifiable;
                    ((MxLong)((KeyFieldDefinition)udfDef).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).FieldLabel;
                    ((MxLong)((KeyFieldDefinition)udfDef).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).FieldName;
                    ((MxLong)((KeyFieldDefinition)udfDef).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Tag;   
                }
                else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field.GetType() == typeof(Valraria.Data.MxTable))
                {
                    ((KeyFieldDefinition)udfDef).Field = new MxTable();
                    ((MxTable)((KeyFieldDefinition)udfDef).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Items.Count];
                    // Same rebuild as the definition's Items, but over the table field's option
                    // list. Each element is a new web-service Option, and OwnerAddressBook and Key
                    // are read through casts to MxAbObject and MxObject. An item that is not an
                    // MxAbObject raises InvalidCastException, which the MxException handler does
                    // not catch.
                    for (int kintOpts = 0; kintOpts < ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Items.Count; kintOpts++)
                    {
                        ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[kintOpts] = new Option();
                        ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[kintOpts].Tag = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Items[kintOpts].Tag;
                        ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[kintOpts].Default = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Items[kintOpts].Default;
                        ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[kintOpts].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Items[kintOpts].Inactive;
                        ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[kintOpts].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Items[kintOpts].AlternateSortValue;
                        ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[kintOpts].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Items[kintOpts].FieldValue;
                        ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[kintOpts].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Items[kintOpts].DisplayValue;
                        ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[kintOpts].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Items[kintOpts].InternalOptionListId;
                        ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[kintOpts].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Items[kintOpts].OptionListId;

                        ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[kintOpts].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Items[kintOpts]).OwnerAddressBook;
                        ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[kintOpts].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field).Items[kintOpts]).Key;
                    }
                    ((MxTable)((KeyFieldDefinition)udfDef).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Key; 
                    ((MxTable)((KeyFieldDefinition)udfDef).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).OptionListDefined; 
                    ((MxTable)((KeyFieldDefinition)udfDef).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).OptionListExclusive; 
                    ((MxTable)((KeyFieldDefinition)udfDef).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Mandatory; 
                    ((MxTable)((KeyFieldDefinition)udfDef).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).OptionListId; 
                    ((MxTable)((KeyFieldDefinition)udfDef).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).ResourceId; 
                    ((MxTable)((KeyFieldDefinition)udfDef).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Modifiable; 
                    ((MxTable)((KeyFieldDefinition)udfDef).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).FieldLabel; 
                    ((MxTable)((KeyFieldDefinition)udfDef).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).FieldName;
                    ((MxTable)((KeyFieldDefinition)udfDef).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field)).Tag;   
                }
                else
                {
                    ((KeyFieldDefinition)udfDef).Field.Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field.Modifiable;
                    ((KeyFieldDefinition)udfDef).Field.Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field.Key;
                    ((KeyFieldDefinition)udfDef).Field.OptionListDefined = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field.OptionListDefined;
                    ((KeyFieldDefinition)udfDef).Field.OptionListExclusive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field.OptionListExclusive;
                    ((KeyFieldDefinition)udfDef).Field.Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field.Mandatory;
                    ((KeyFieldDefinition)udfDef).Field.OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field.OptionListId;
                    ((KeyFieldDefinition)udfDef).Field.ResourceId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field.ResourceId;
                    ((KeyFieldDefinition)udfDef).Field.FieldLabel = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field.FieldLabel;
                    ((KeyFieldDefinition)udfDef).Field.FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field.FieldName;
                    ((KeyFieldDefinition)udfDef).Field.Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)hUdfDef)).Field.Tag;   
                }
            }
            else
            {
                // The copy-back also fills in properties the caller cannot meaningfully supply,
                // such as CodeId and TypeId. The response therefore reflects the library's
                // view of the definition.
                udfDef.CodeId = hUdfDef.CodeId;
                // From here on the caller's udfDef is overwritten with the library's state. These
                // properties were never sent in, so their values come entirely from the library
                // and whatever the caller supplied for them is discarded.
                udfDef.AnnuallyRecurringNoYear = hUdfDef.AnnuallyRecurringNoYear;
                // Copied independently of AnnuallyRecurringNoYear. This method does not check the
                // two values against each other.
                udfDef.AnnuallyRecurringWithYear = hUdfDef.AnnuallyRecurringWithYear;
                // This is the definition-level MaximumCharacters. A string field carries its own
                // MaximumCharacters, which is copied separately further down, so both values
                // appear in the response.
                udfDef.MaximumCharacters = hUdfDef.MaximumCharacters;
                // Encrypted is only reported back. It is never read when building the library
                // object, so sending it has no effect on the call.
                udfDef.Encrypted = hUdfDef.Encrypted;
                // This AlternateSortValue belongs to the definition. Each option in Items has its
                // own AlternateSortValue, copied in the loop below.
                udfDef.AlternateSortValue = hUdfDef.AlternateSortValue;
                // UserClass and UserInt were sent in before the call and are read back here, so
                // the caller receives the library's values, possibly changed.
                udfDef.UserClass = hUdfDef.UserClass;
                // This is the last plain property copied before Items, and it has no dependency on
                // the array rebuild that follows.
                udfDef.UserInt = hUdfDef.UserInt;
                // The array is rebuilt at the library's Count. An empty library list gives a
                // zero-length array, not null, and any options the caller sent are replaced.
                udfDef.Items = new Option[hUdfDef.Items.Count];
                // Count is read on every pass, and the array was sized from Count just before, so
                // the indices stay within the array while the list is not changed during the loop.
                // Example: Count 2 fills udfDef.Items[0] and udfDef.Items[1].
                for (int kintOpts = 0; kintOpts < hUdfDef.Items.Count; kintOpts++)
                {
                    // Each option is a new web-service Option object, so no library object is
                    // handed back to the serializer.
                    udfDef.Items[kintOpts] = new Option();
                    // Option properties are copied one by one from the library option at the same
                    // index, so the response keeps the library's order of options.
                    udfDef.Items[kintOpts].Tag = hUdfDef.Items[kintOpts].Tag;
                    // Default is copied per option. This method does not check how many options
                    // are marked as the default.
                    udfDef.Items[kintOpts].Default = hUdfDef.Items[kintOpts].Default;
                    // An option's Inactive flag is independent of the definition's Inactive. Both
                    // are returned as the library holds them.
                    udfDef.Items[kintOpts].Inactive = hUdfDef.Items[kintOpts].Inactive;
                    // The option's AlternateSortValue is returned as it is, and no sorting happens
                    // here. The array order is the library's list order.
                    udfDef.Items[kintOpts].AlternateSortValue = hUdfDef.Items[kintOpts].AlternateSortValue;
                    // FieldValue and DisplayValue are separate properties, and both are copied as
                    // they are. The response keeps whatever difference the library has between the
                    // stored value and the shown text.
                    udfDef.Items[kintOpts].FieldValue = hUdfDef.Items[kintOpts].FieldValue;
                    // DisplayValue comes straight from the library option, with no formatting
                    // applied by this method.
                    udfDef.Items[kintOpts].DisplayValue = hUdfDef.Items[kintOpts].DisplayValue;
                    // InternalOptionListId and OptionListId are copied as two separate values.
                    // This method does not relate them to each other.
                    udfDef.Items[kintOpts].InternalOptionListId = hUdfDef.Items[kintOpts].InternalOptionListId;
                    // OptionListId is the last property that needs no cast, because everything
                    // above is read directly from the option's own type.
                    udfDef.Items[kintOpts].OptionListId = hUdfDef.Items[kintOpts].OptionListId;

                    // OwnerAddressBook and Key sit on library base classes and are reached through
                    // casts. An item that is not an MxAbObject throws InvalidCastException, which
                    // is not caught here.
                    udfDef.Items[kintOpts].OwnerAddressBook = ((Valraria.Data.MxAbObject)hUdfDef.Items[kintOpts]).OwnerAddressBook;
                    // Key is reached through a cast to MxObject, a different library base type
                    // from the MxAbObject cast on the line above. If this cast fails, the earlier
                    // properties of this option and all earlier options have already been written
                    // into udfDef.Items before the exception leaves the method.
                    udfDef.Items[kintOpts].Key = ((Valraria.Data.MxObject)hUdfDef.Items[kintOpts]).Key;
                }

                // These assignments come after the Items copy. Their order has no effect on one
                // another because each is a plain property copy.
                udfDef.TypeId = hUdfDef.TypeId;
                // TypeId and DataType are output-only and come solely from the library,
                // overwriting anything the caller placed there.
                udfDef.DataType = hUdfDef.DataType;
                // Owner is never sent to the library, so its value in the response is whatever the
                // library reports.
                udfDef.Owner = hUdfDef.Owner;
                // Key is overwritten after the call. If the library changes the key, the caller's
                // request value is lost and the new one is returned.
                udfDef.Key = hUdfDef.Key;
                // Folder is reported from the library only.
                udfDef.Folder = hUdfDef.Folder;
                // FormulaStyle, YesNoStyle and SingleSelect are output-only copies. The caller
                // cannot influence them through this method.
                udfDef.FormulaStyle = hUdfDef.FormulaStyle;
                // YesNoStyle comes back from the library in the same plain way as FormulaStyle.
                udfDef.YesNoStyle = hUdfDef.YesNoStyle;
                // SingleSelect is returned as the library holds it. This method applies no rule
                // between it and the number of Items.
                udfDef.SingleSelect = hUdfDef.SingleSelect;
                // Inactive round-trips. It was sent before the call and is read back here from
                // hUdfDef.
                udfDef.Inactive = hUdfDef.Inactive;
                // InInactiveFolder round-trips like Inactive.
                udfDef.InInactiveFolder = hUdfDef.InInactiveFolder;
                // The definition-level Mandatory round-trips. The field-level Mandatory in the
                // block below comes only from the library's field.
                udfDef.Mandatory = hUdfDef.Mandatory;
                // Modifiable is taken from the library after the call, so it can differ from what
                // the caller sent.
                udfDef.Modifiable = hUdfDef.Modifiable;
                // FieldName is never sent in, so the name in the response is the library's.
                udfDef.FieldName = hUdfDef.FieldName;
                // Tag round-trips. It was copied in before the call, and the value returned is the
                // one hUdfDef holds afterwards.
                udfDef.Tag = hUdfDef.Tag;
                // (UdfDefinition.Field) Copy the types of MxField objects
                if (hUdfDef.Field == null)
                {
                    // A null library field is passed back as null. The caller must be ready for
                    // udfDef.Field to be null in the response.
                    udfDef.Field = null;
                }
                else if (hUdfDef.Field.GetType() == typeof(Valraria.Data.MxInteger))
                {
                    // The caller's Field object is replaced, not updated. The returned field's
                    // subtype therefore follows the library's field type, even if the caller sent
                    // a different one.
                    udfDef.Field = new MxInteger();
                    ((MxInteger)udfDef.Field).Value = ((Valraria.Data.MxInteger)hUdfDef.Field).Value;
                    ((MxInteger)udfDef.Field).MaximumValue = ((Valraria.Data.MxInteger)hUdfDef.Field).MaximumValue;
                    ((MxInteger)udfDef.Field).MinimumValue = ((Valraria.Data.MxInteger)hUdfDef.Field).MinimumValue;
                    ((MxInteger)udfDef.Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)hUdfDef.Field)).Key; 
                    ((MxInteger)udfDef.Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)hUdfDef.Field)).OptionListDefined; 
                    ((MxInteger)udfDef.Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)hUdfDef.Field)).OptionListExclusive; 
                    ((MxInteger)udfDef.Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)hUdfDef.Field)).Mandatory; 
                    ((MxInteger)udfDef.Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)hUdfDef.Field)).OptionListId; 
                    ((MxInteger)udfDef.Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)hUdfDef.Field)).ResourceId; 
                    ((MxInteger)udfDef.Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)hUdfDef.Field)).Modifiable; 
                    ((MxInteger)udfDef.Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)hUdfDef.Field)).FieldLabel; 
                    ((MxInteger)udfDef.Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)hUdfDef.Field)).FieldName;
                    ((MxInteger)udfDef.Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)hUdfDef.Field)).Tag; 
                }
                else if (hUdfDef.Field.GetType() == typeof(Valraria.Data.MxString))
                {
                    // The string field's limits (minimum and maximum characters and the user/group
                    // key rules) are returned so the caller can check values against them.
                    udfDef.Field = new MxString();
                    ((MxString)udfDef.Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)hUdfDef.Field).MustBeUserOrGroupKey;
                    ((MxString)udfDef.Field).MustBeUserKey = ((Valraria.Data.MxString)hUdfDef.Field).MustBeUserKey;
                    ((MxString)udfDef.Field).MaximumCharacters = ((Valraria.Data.MxString)hUdfDef.Field).MaximumCharacters;
                    ((MxString)udfDef.Field).MinimumCharacters = ((Valraria.Data.MxString)hUdfDef.Field).MinimumCharacters;
                    ((MxString)udfDef.Field).Value = ((Valraria.Data.MxString)hUdfDef.Field).Value;
                    ((MxString)udfDef.Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxString)hUdfDef.Field)).Key;
                    ((MxString)udfDef.Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxString)hUdfDef.Field)).OptionListDefined;
                    ((MxString)udfDef.Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxString)hUdfDef.Field)).OptionListExclusive;
                    ((MxString)udfDef.Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxString)hUdfDef.Field)).Mandatory;
                    ((MxString)udfDef.Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxString)hUdfDef.Field)).OptionListId;
                    ((MxString)udfDef.Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxString)hUdfDef.Field)).ResourceId;
                    ((MxString)udfDef.Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxString)hUdfDef.Field)).Modifiable;
                    ((MxString)udfDef.Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxString)hUdfDef.Field)).FieldLabel;
                    ((MxString)udfDef.Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxString)hUdfDef.Field)).FieldName;
                    ((MxString)udfDef.Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxString)hUdfDef.Field)).Tag;
                }
                else if (hUdfDef.Field.GetType() == typeof(Valraria.Data.MxBoolean))
                {
                    // A boolean field carries no range or pattern, so only the value and the
                    // common field properties are copied.
                    udfDef.Field = new MxBoolean();
                    ((MxBoolean)udfDef.Field).Value = ((Valraria.Data.MxBoolean)hUdfDef.Field).Value;
                    ((MxBoolean)udfDef.Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)hUdfDef.Field)).Key;
                    ((MxBoolean)udfDef.Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)hUdfDef.Field)).OptionListDefined;
                    ((MxBoolean)udfDef.Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)hUdfDef.Field)).OptionListExclusive;
                    ((MxBoolean)udfDef.Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)hUdfDef.Field)).Mandatory;
                    ((MxBoolean)udfDef.Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)hUdfDef.Field)).OptionListId;
                    ((MxBoolean)udfDef.Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)hUdfDef.Field)).ResourceId;
                    ((MxBoolean)udfDef.Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)hUdfDef.Field)).Modifiable;
                    ((MxBoolean)udfDef.Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)hUdfDef.Field)).FieldLabel;
                    ((MxBoolean)udfDef.Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)hUdfDef.Field)).FieldName;
                    ((MxBoolean)udfDef.Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)hUdfDef.Field)).Tag;
                }
                else if (hUdfDef.Field.GetType() == typeof(Valraria.Data.MxDouble))
                {
                    // DecimalPlaces is returned along with the range so the caller can format and
                    // validate the double value the way the library expects.
                    udfDef.Field = new MxDouble();
                    ((MxDouble)udfDef.Field).DecimalPlaces = ((Valraria.Data.MxDouble)hUdfDef.Field).DecimalPlaces;
                    ((MxDouble)udfDef.Field).MaximumValue = ((Valraria.Data.MxDouble)hUdfDef.Field).MaximumValue;
                    ((MxDouble)udfDef.Field).MinimumValue = ((Valraria.Data.MxDouble)hUdfDef.Field).MinimumValue;
                    ((MxDouble)udfDef.Field).Value = ((Valraria.Data.MxDouble)hUdfDef.Field).Value;
                    ((MxDouble)udfDef.Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)hUdfDef.Field)).Key;
                    ((MxDouble)udfDef.Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)hUdfDef.Field)).OptionListDefined;
                    ((MxDouble)udfDef.Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)hUdfDef.Field)).OptionListExclusive;
                    ((MxDouble)udfDef.Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)hUdfDef.Field)).Mandatory;
                    ((MxDouble)udfDef.Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)hUdfDef.Field)).OptionListId;
                    ((MxDouble)udfDef.Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)hUdfDef.Field)).ResourceId;
                    ((MxDouble)udfDef.Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)hUdfDef.Field)).Modifiable;
                    ((MxDouble)udfDef.Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)hUdfDef.Field)).FieldLabel;
                    ((MxDouble)udfDef.Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)hUdfDef.Field)).FieldName;
                    ((MxDouble)udfDef.Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)hUdfDef.Field)).Tag;
                }
                else if (hUdfDef.Field.GetType() == typeof(Valraria.Data.MxDateTime))
                {
                    // The three pattern properties are read from static members of the library's
                    // MxDateTime class, not from the field instance. They tell the caller how date
                    // and time text is formatted.
                    udfDef.Field = new MxDateTime();
                    ((MxDateTime)udfDef.Field).NullPossible = ((Valraria.Data.MxDateTime)hUdfDef.Field).NullPossible;
                    ((MxDateTime)udfDef.Field).TimeValue = ((Valraria.Data.MxDateTime)hUdfDef.Field).TimeValue;
                    ((MxDateTime)udfDef.Field).DateValue = ((Valraria.Data.MxDateTime)hUdfDef.Field).DateValue;
                    ((MxDateTime)udfDef.Field).Value = ((Valraria.Data.MxDateTime)hUdfDef.Field).Value;
                    ((MxDateTime)udfDef.Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    ((MxDateTime)udfDef.Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    ((MxDateTime)udfDef.Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ((MxDateTime)udfDef.Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)hUdfDef.Field)).Key;
                    ((MxDateTime)udfDef.Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)hUdfDef.Field)).OptionListDefined;
                    ((MxDateTime)udfDef.Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)hUdfDef.Field)).OptionListExclusive;
                    ((MxDateTime)udfDef.Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)hUdfDef.Field)).Mandatory;
                    ((MxDateTime)udfDef.Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)hUdfDef.Field)).OptionListId;
                    ((MxDateTime)udfDef.Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)hUdfDef.Field)).ResourceId;
                    ((MxDateTime)udfDef.Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)hUdfDef.Field)).Modifiable;
                    ((MxDateTime)udfDef.Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)hUdfDef.Field)).FieldLabel;
                    ((MxDateTime)udfDef.Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)hUdfDef.Field)).FieldName;
                    ((MxDateTime)udfDef.Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)hUdfDef.Field)).Tag;
                }
                else if (hUdfDef.Field.GetType() == typeof(Valraria.Data.MxLong))
                {
                    // Same copy as the integer case, using the library's long range.
                    udfDef.Field = new MxLong();
                    ((MxLong)udfDef.Field).MaximumValue = ((Valraria.Data.MxLong)hUdfDef.Field).MaximumValue;
                    ((MxLong)udfDef.Field).MinimumValue = ((Valraria.Data.MxLong)hUdfDef.Field).MinimumValue;
                    ((MxLong)udfDef.Field).Value = ((Valraria.Data.MxLong)hUdfDef.Field).Value;
                    ((MxLong)udfDef.Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxLong)hUdfDef.Field)).Key;
                    ((MxLong)udfDef.Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxLong)hUdfDef.Field)).OptionListDefined;
                    ((MxLong)udfDef.Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxLong)hUdfDef.Field)).OptionListExclusive;
                    ((MxLong)udfDef.Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxLong)hUdfDef.Field)).Mandatory;
                    ((MxLong)udfDef.Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)hUdfDef.Field)).OptionListId;
                    ((MxLong)udfDef.Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)hUdfDef.Field)).ResourceId;
                    ((MxLong)udfDef.Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxLong)hUdfDef.Field)).Modifiable;
                    ((MxLong)udfDef.Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxLong)hUdfDef.Field)).FieldLabel;
                    ((MxLong)udfDef.Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxLong)hUdfDef.Field)).FieldName;
                    ((MxLong)udfDef.Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxLong)hUdfDef.Field)).Tag;
                }
                else if (hUdfDef.Field.GetType() == typeof(Valraria.Data.MxTable))
                {
                    // The table's options are rebuilt in full from the library's Items. An empty
                    // list gives a zero-length array.
                    udfDef.Field = new MxTable();
                    ((MxTable)udfDef.Field).Items = new Option[((Valraria.Data.MxTable)hUdfDef.Field).Items.Count];
                    // Option properties are copied one by one, as for the definition's own Items
                    // above. OwnerAddressBook and Key are read through casts to the library base
                    // types.
                    for (int kintOpts = 0; kintOpts < ((Valraria.Data.MxTable)hUdfDef.Field).Items.Count; kintOpts++)
                    {
                        ((MxTable)udfDef.Field).Items[kintOpts] = new Option();
                        ((MxTable)udfDef.Field).Items[kintOpts].Tag = ((Valraria.Data.MxTable)hUdfDef.Field).Items[kintOpts].Tag;
                        ((MxTable)udfDef.Field).Items[kintOpts].Default = ((Valraria.Data.MxTable)hUdfDef.Field).Items[kintOpts].Default;
                        ((MxTable)udfDef.Field).Items[kintOpts].Inactive = ((Valraria.Data.MxTable)hUdfDef.Field).Items[kintOpts].Inactive;
                        ((MxTable)udfDef.Field).Items[kintOpts].AlternateSortValue = ((Valraria.Data.MxTable)hUdfDef.Field).Items[kintOpts].AlternateSortValue;
                        ((MxTable)udfDef.Field).Items[kintOpts].FieldValue = ((Valraria.Data.MxTable)hUdfDef.Field).Items[kintOpts].FieldValue;
                        ((MxTable)udfDef.Field).Items[kintOpts].DisplayValue = ((Valraria.Data.MxTable)hUdfDef.Field).Items[kintOpts].DisplayValue;
                        ((MxTable)udfDef.Field).Items[kintOpts].InternalOptionListId = ((Valraria.Data.MxTable)hUdfDef.Field).Items[kintOpts].InternalOptionListId;
                        ((MxTable)udfDef.Field).Items[kintOpts].OptionListId = ((Valraria.Data.MxTable)hUdfDef.Field).Items[kintOpts].OptionListId;

                        ((MxTable)udfDef.Field).Items[kintOpts].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.MxTable)hUdfDef.Field).Items[kintOpts]).OwnerAddressBook;
                        ((MxTable)udfDef.Field).Items[kintOpts].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)hUdfDef.Field).Items[kintOpts]).Key;
                    }
                    ((MxTable)udfDef.Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxTable)hUdfDef.Field)).Key; 
                    ((MxTable)udfDef.Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxTable)hUdfDef.Field)).OptionListDefined; 
                    ((MxTable)udfDef.Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxTable)hUdfDef.Field)).OptionListExclusive; 
                    ((MxTable)udfDef.Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxTable)hUdfDef.Field)).Mandatory; 
                    ((MxTable)udfDef.Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)hUdfDef.Field)).OptionListId; 
                    ((MxTable)udfDef.Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)hUdfDef.Field)).ResourceId; 
                    ((MxTable)udfDef.Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxTable)hUdfDef.Field)).Modifiable; 
                    ((MxTable)udfDef.Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxTable)hUdfDef.Field)).FieldLabel; 
                    ((MxTable)udfDef.Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxTable)hUdfDef.Field)).FieldName; 
                    ((MxTable)udfDef.Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxTable)hUdfDef.Field)).Tag; 
                }
                else
                {
                    // For any other field type, this writes into the Field object the caller
                    // already sent instead of creating a new one. It therefore needs udfDef.Field
                    // to be non-null, and the caller's field keeps its own subtype.
                    udfDef.Field.Key = hUdfDef.Field.Key;
                    // These are the properties common to every field type. In this fallback they
                    // are copied into the caller's existing field object rather than into a new
                    // one, so any subtype-specific values the caller sent stay on that object
                    // unchanged.
                    udfDef.Field.OptionListDefined = hUdfDef.Field.OptionListDefined;
                    // OptionListExclusive is copied independently of OptionListDefined. This
                    // method does not check one against the other.
                    udfDef.Field.OptionListExclusive = hUdfDef.Field.OptionListExclusive;
                    // This is the field-level Mandatory, copied from the library's field. It can
                    // differ from the definition-level Mandatory set above.
                    udfDef.Field.Mandatory = hUdfDef.Field.Mandatory;
                    // OptionListId comes straight from the library's field.
                    udfDef.Field.OptionListId = hUdfDef.Field.OptionListId;
                    // ResourceId is reported from the library only and is never sent in.
                    udfDef.Field.ResourceId = hUdfDef.Field.ResourceId;
                    // The returned Modifiable matters on the next call to this method. When a
                    // caller sends this definition back, this flag decides whether the field's
                    // value is copied into the library object at all.
                    udfDef.Field.Modifiable = hUdfDef.Field.Modifiable;
                    // FieldLabel and FieldName are output-only and come from the library's field.
                    udfDef.Field.FieldLabel = hUdfDef.Field.FieldLabel;
                    // FieldName here is the field's own name, separate from the definition-level
                    // FieldName copied above.
                    udfDef.Field.FieldName = hUdfDef.Field.FieldName;
                    // Tag is the last property written into the caller's field, and it has no
                    // dependency on the assignments before it.
                    udfDef.Field.Tag = hUdfDef.Field.Tag;
                }
            }
        }
        catch (Valraria.Data.MxException ex)
        {
            // handle MxException generically, preparing it as a return value to the web service caller
            retVal = false;

            // Only MxException is translated into errMsg. Any other exception leaves the method
            // and reaches the caller as a SOAP fault.
            errMsg = new ErrorMessage();
            // Detail and Message come straight from the library exception, and the caller gets
            // them as they are.
            errMsg.Detail = ex.ErrorDetail;
            // errMsg is only created in this handler. A non-null errMsg therefore always comes
            // with a false return, and a true return always comes with errMsg left null from the
            // start of the method.
            errMsg.Message = ex.ErrorMessage;
        }
        // True means the library call and both conversions finished without an MxException. The
        // answer itself is in ReturnValue.
        return retVal;
    }
}
