/*
 * Serves one SOAP operation that asks the address-book library whether a user-defined field
 * definition applies to company entries. The work runs in three steps on local objects: build a
 * Valraria.Data definition from the client's udfDef, pass it to
 * AbEntryAccess.UdfDefinitionAppliesToCompany, then rebuild udfDef from that library object. Two
 * parallel paths do this, one when the client sent exactly KeyFieldDefinition and one for every
 * other definition type. Each path picks field classes by exact runtime type in both directions.
 * Nothing is kept between calls, since all state travels in the ref and out parameters. Only
 * MxException becomes errMsg with a false return.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data;
using Valraria.Data;

namespace Valraria.WebService.Data
{
    /// <summary>
    /// The service declares conformance to WS-I Basic Profile 1.1, which limits which SOAP and WSDL
    /// constructs its web methods may use.
    /// </summary>
    public partial class ValrariaWebServiceData : System.Web.Services.WebService
    {
        #region AbEntryAccess

        /// <summary>
        /// This takes a client definition, converts it to the library type, asks whether it applies
        /// to company entries, and writes the library's view back into udfDef. The library's answer
        /// goes to ReturnValue, and success or failure is shown by the return value and errMsg.
        /// </summary>
        [WebMethod]
        public Boolean AbEntryAccessUdfDefinitionAppliesToCompany(ref UdfDefinition udfDef, ref Boolean ReturnValue, out ErrorMessage errMsg)
        {
            // This is the method's own success flag, separate from the ReturnValue ref parameter
            // that holds the library's answer. It becomes false only when an MxException is
            // caught.
            Boolean returnValue = true;

            // An out parameter must be assigned on every path. It stays null on success, so a null
            // errMsg means no MxException was raised.
            errMsg = null;

            // Only MxException is caught. Any other exception, such as a failed cast or a null
            // reference, propagates to ASMX and reaches the client as a SOAP fault.
            try
            {
                // The client's definition belongs to the web service namespace, and the
                // address-book layer accepts only Valraria.Data types. A fresh library object is
                // therefore built and filled value by value, and no reference to the client object
                // is passed down.
                Valraria.Data.UdfDefinition udfdefinition;
                //The UdfDefinition object we obtain from the client will sometimes be downcast into a 'null' MxObject.
                //Knowing this, we'll create new objects and set all of their values and fields equal to the old values.
                if (udfDef.GetType() == typeof(KeyFieldDefinition))
                {
                    // For a key field the concrete library type must be KeyFieldDefinition, so
                    // that the key-field members below can be set on it.
                    udfdefinition = new Valraria.Data.KeyFieldDefinition();

                    // A null sort value is skipped so that the new object keeps its own default
                    // instead of being overwritten with null.
                    if (((KeyFieldDefinition)udfDef).KeyFieldSortValue != null) ((Valraria.Data.KeyFieldDefinition)udfdefinition).KeyFieldSortValue = ((KeyFieldDefinition)udfDef).KeyFieldSortValue;
                    ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).UserClass = ((KeyFieldDefinition)udfDef).UserClass;
                    ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).UserInt = ((KeyFieldDefinition)udfDef).UserInt;
                    ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Inactive = ((KeyFieldDefinition)udfDef).Inactive;
                    ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).InInactiveFolder = ((KeyFieldDefinition)udfDef).InInactiveFolder;
                    ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Mandatory = ((KeyFieldDefinition)udfDef).Mandatory;
                    ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Tag = ((KeyFieldDefinition)udfDef).Tag;
                    ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Key = ((KeyFieldDefinition)udfDef).Key;

                    // The field value is copied only when the caller's field reports itself as
                    // modifiable.
                    if (((KeyFieldDefinition)udfDef).Field.Modifiable)
                    {
                        // These are exact-type checks on the client's field, not "is" checks. A
                        // subclass of any listed type falls through to the final else, where only
                        // Tag is copied.
                        if (((KeyFieldDefinition)udfDef).Field.GetType() == typeof(MxInteger))
                        {
                            ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field = new Valraria.Data.MxInteger();
                            ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Value = ((MxInteger)((KeyFieldDefinition)udfDef).Field).Value;
                            ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Tag = ((MxInteger)((KeyFieldDefinition)udfDef).Field).Tag;
                        }
                        else if (((KeyFieldDefinition)udfDef).Field.GetType() == typeof(MxString))
                        {
                            ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field = new Valraria.Data.MxString();
                            // A null string is skipped so that the library field keeps its default
                            // value rather than receiving null.
                            if (((MxString)((KeyFieldDefinition)udfDef).Field).Value != null) ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Value = ((MxString)((KeyFieldDefinition)udfDef).Field).Value;
                            ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Tag = ((MxString)((KeyFieldDefinition)udfDef).Field).Tag;
                        }
                        else if (((KeyFieldDefinition)udfDef).Field.GetType() == typeof(MxBoolean))
                        {
                            ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field = new Valraria.Data.MxBoolean();
                            ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Value = ((MxBoolean)((KeyFieldDefinition)udfDef).Field).Value;
                            ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Tag = ((MxBoolean)((KeyFieldDefinition)udfDef).Field).Tag;
                        }
                        else if (((KeyFieldDefinition)udfDef).Field.GetType() == typeof(MxDouble))
                        {
                            ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field = new Valraria.Data.MxDouble();
                            ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Value = ((MxDouble)((KeyFieldDefinition)udfDef).Field).Value;
                            ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Tag = ((MxDouble)((KeyFieldDefinition)udfDef).Field).Tag;
                        }
                        else if (((KeyFieldDefinition)udfDef).Field.GetType() == typeof(MxDateTime))
                        {
                            ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field = new Valraria.Data.MxDateTime();
                            // Time, date and combined value are each copied only when non-null, so
                            // a partial date/time from the client leaves the other parts at the
                            // library defaults.
                            if (((MxDateTime)((KeyFieldDefinition)udfDef).Field).TimeValue != null) ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).TimeValue = ((MxDateTime)((KeyFieldDefinition)udfDef).Field).TimeValue;
                            // The date part is set after the time part. The combined Value below
                            // is applied last, so if the library links these properties, a
                            // non-null Value decides the final result.
                            if (((MxDateTime)((KeyFieldDefinition)udfDef).Field).DateValue != null) ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).DateValue = ((MxDateTime)((KeyFieldDefinition)udfDef).Field).DateValue;
                            // This combined value is applied after the separate time and date
                            // parts.
                            if (((MxDateTime)((KeyFieldDefinition)udfDef).Field).Value != null) ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Value = ((MxDateTime)((KeyFieldDefinition)udfDef).Field).Value;
                            ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Tag = ((MxDateTime)((KeyFieldDefinition)udfDef).Field).Tag;
                        }
                        else if (((KeyFieldDefinition)udfDef).Field.GetType() == typeof(MxLong))
                        {
                            ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field = new Valraria.Data.MxLong();
                            ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Value = ((MxLong)((KeyFieldDefinition)udfDef).Field).Value;
                            ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Tag = ((MxLong)((KeyFieldDefinition)udfDef).Field).Tag;
                        }
                        else if (((KeyFieldDefinition)udfDef).Field.GetType() == typeof(MxTable))
                        {
                            ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field = new Valraria.Data.MxTable();
                            ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Tag = ((MxTable)((KeyFieldDefinition)udfDef).Field).Tag;
                        }
                        else
                        {
                            ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field.Tag = ((KeyFieldDefinition)udfDef).Field.Tag;
                        }
                    }
                }
                else
                {
                    // Any client type other than KeyFieldDefinition is mapped to a plain library
                    // UdfDefinition. Subtype-specific data in such a type is not carried across.
                    udfdefinition = new Valraria.Data.UdfDefinition();

                    // Only these client values are sent inward. Everything else comes from the
                    // library's defaults.
                    udfdefinition.UserClass = udfDef.UserClass;
                    // UserInt is passed through unchanged with no range check here. If a client
                    // sends 42 and the library leaves the value alone, the copy-back returns 42.
                    // If the library changes it, the client receives the library's number instead.
                    udfdefinition.UserInt = udfDef.UserInt;
                    // These flags are copied inward before the call and read back afterwards, so
                    // the client sees any value the library changes.
                    udfdefinition.Inactive = udfDef.Inactive;
                    // InInactiveFolder is passed on its own and is never derived from Inactive or
                    // from Folder. A client that sends Inactive true with InInactiveFolder false
                    // hands exactly that pair to the library.
                    udfdefinition.InInactiveFolder = udfDef.InInactiveFolder;
                    // This is the definition-level Mandatory. The field object's own Mandatory is
                    // never sent inward on any branch and is only read back after the call, so a
                    // client cannot set the field-level flag through this method.
                    udfdefinition.Mandatory = udfDef.Mandatory;
                    // Tag is carried inward and copied back after the call.
                    udfdefinition.Tag = udfDef.Tag;
                    // Key is the last definition-level value sent inward. The Key the client gets
                    // back is always the library object's value after the call, not an echo of
                    // this assignment.
                    udfdefinition.Key = udfDef.Key;

                    // The field value is copied only when the caller's field reports itself as
                    // modifiable.
                    if (udfDef.Field.Modifiable)
                    {
                        // The Modifiable check just above reads udfDef.Field, so on this path the
                        // client must send a non-null field. When that field is not modifiable,
                        // none of these branches run and the library definition keeps whatever
                        // Field its constructor gave it. The comparisons use exact types, so a
                        // client subclass of MxInteger would not match here.
                        if (udfDef.Field.GetType() == typeof(MxInteger))
                        {
                            // A new library MxInteger replaces the definition's default Field, so
                            // the library-side field type follows the client's. Only Value and Tag
                            // go inward. MinimumValue, MaximumValue, labels and option-list
                            // settings stay at the new object's defaults on the way in.
                            udfdefinition.Field = new Valraria.Data.MxInteger();
                            ((Valraria.Data.MxInteger)udfdefinition.Field).Value = ((MxInteger)udfDef.Field).Value;
                            ((Valraria.Data.MxField)(Valraria.Data.MxInteger)udfdefinition.Field).Tag = ((MxInteger)udfDef.Field).Tag;
                        }
                        else if (udfDef.Field.GetType() == typeof(MxString))
                        {
                            // The string is carried with its Tag only. MaximumCharacters,
                            // MinimumCharacters, MustBeUserKey and MustBeUserOrGroupKey are not
                            // sent inward, so length limits and key rules never come from the
                            // client. The client learns them only from the copy-back.
                            udfdefinition.Field = new Valraria.Data.MxString();
                            // A null string is skipped so that the library field keeps its default
                            // value rather than receiving null.
                            if (((MxString)udfDef.Field).Value != null) ((Valraria.Data.MxString)udfdefinition.Field).Value = ((MxString)udfDef.Field).Value;
                            ((Valraria.Data.MxField)(Valraria.Data.MxString)udfdefinition.Field).Tag = ((MxString)udfDef.Field).Tag;
                        }
                        else if (udfDef.Field.GetType() == typeof(MxBoolean))
                        {
                            // The boolean value is copied with no null check, so the client's
                            // setting always reaches the library together with the field Tag.
                            udfdefinition.Field = new Valraria.Data.MxBoolean();
                            ((Valraria.Data.MxBoolean)udfdefinition.Field).Value = ((MxBoolean)udfDef.Field).Value;
                            ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)udfdefinition.Field).Tag = ((MxBoolean)udfDef.Field).Tag;
                        }
                        else if (udfDef.Field.GetType() == typeof(MxDouble))
                        {
                            // DecimalPlaces and the minimum and maximum are not sent inward, and
                            // this service neither rounds nor range-checks the value. A client
                            // value of 3.14159 therefore reaches the library exactly as given.
                            udfdefinition.Field = new Valraria.Data.MxDouble();
                            ((Valraria.Data.MxDouble)udfdefinition.Field).Value = ((MxDouble)udfDef.Field).Value;
                            ((Valraria.Data.MxField)(Valraria.Data.MxDouble)udfdefinition.Field).Tag = ((MxDouble)udfDef.Field).Tag;
                        }
                        else if (udfDef.Field.GetType() == typeof(MxDateTime))
                        {
                            // A fresh library MxDateTime is created before the three optional
                            // parts are applied. Any part the client leaves null keeps the new
                            // object's default rather than a value from an earlier request,
                            // because no state is kept between calls.
                            udfdefinition.Field = new Valraria.Data.MxDateTime();
                            // Time, date and combined value are each copied only when non-null, so
                            // a partial date/time from the client leaves the other parts at the
                            // library defaults.
                            if (((MxDateTime)udfDef.Field).TimeValue != null) ((Valraria.Data.MxDateTime)udfdefinition.Field).TimeValue = ((MxDateTime)udfDef.Field).TimeValue;
                            // The date part is set after the time part. The combined Value below
                            // is applied last, so if the library links these properties, a
                            // non-null Value decides the final result.
                            if (((MxDateTime)udfDef.Field).DateValue != null) ((Valraria.Data.MxDateTime)udfdefinition.Field).DateValue = ((MxDateTime)udfDef.Field).DateValue;
                            // This combined value is applied after the separate time and date
                            // parts.
                            if (((MxDateTime)udfDef.Field).Value != null) ((Valraria.Data.MxDateTime)udfdefinition.Field).Value = ((MxDateTime)udfDef.Field).Value;
                            ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)udfdefinition.Field).Tag = ((MxDateTime)udfDef.Field).Tag;
                        }
                        else if (udfDef.Field.GetType() == typeof(MxLong))
                        {
                            // MxLong is handled like MxInteger: only Value and Tag go inward.
                            // MinimumValue and MaximumValue come back from the library in the
                            // copy-back.
                            udfdefinition.Field = new Valraria.Data.MxLong();
                            ((Valraria.Data.MxLong)udfdefinition.Field).Value = ((MxLong)udfDef.Field).Value;
                            ((Valraria.Data.MxField)(Valraria.Data.MxLong)udfdefinition.Field).Tag = ((MxLong)udfDef.Field).Tag;
                        }
                        else if (udfDef.Field.GetType() == typeof(MxTable))
                        {
                            // A table field carries only its Tag inward. Any options the client
                            // put in the table's Items are not sent, so the table options the
                            // client receives are built solely from the library's list.
                            udfdefinition.Field = new Valraria.Data.MxTable();
                            ((Valraria.Data.MxField)(Valraria.Data.MxTable)udfdefinition.Field).Tag = ((MxTable)udfDef.Field).Tag;
                        }
                        else
                        {
                            // For unlisted field types only the Tag is carried inward.
                            udfdefinition.Field.Tag = udfDef.Field.Tag;
                        }
                    }
                }
                // The library call works only on the library-side copy built above. Everything it
                // fills in or changes reaches the client only through the copy-back below, because
                // udfDef is a ref parameter.
                ReturnValue = Valraria.Data.AbEntryAccess.UdfDefinitionAppliesToCompany(udfdefinition);

                // The copy-back branches on the runtime type of the library object. The type was
                // chosen from the client object's exact type, so a KeyFieldDefinition result
                // always matches a KeyFieldDefinition udfDef, and the casts on udfDef below hold.
                if (((object)udfdefinition).GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                {
                    ((KeyFieldDefinition)udfDef).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)udfdefinition).KeyFieldSortValue;

                    ((KeyFieldDefinition)udfDef).CodeId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).CodeId;
                    ((KeyFieldDefinition)udfDef).AnnuallyRecurringNoYear = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).AnnuallyRecurringNoYear;
                    ((KeyFieldDefinition)udfDef).AnnuallyRecurringWithYear = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).AnnuallyRecurringWithYear;
                    ((KeyFieldDefinition)udfDef).MaximumCharacters = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).MaximumCharacters;
                    ((KeyFieldDefinition)udfDef).Encrypted = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Encrypted;
                    ((KeyFieldDefinition)udfDef).AlternateSortValue = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).AlternateSortValue;
                    ((KeyFieldDefinition)udfDef).UserClass = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).UserClass;
                    ((KeyFieldDefinition)udfDef).UserInt = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).UserInt;

                    ((KeyFieldDefinition)udfDef).Items = new Option[((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Items.Count];
                    // The options array is recreated from the library's list, so the returned
                    // Items always mirror the library, whatever count the client sent. Each option
                    // must derive from MxAbObject and MxObject for the casts below to succeed.
                    for (int i = 0; i < ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Items.Count; i++)
                    {
                        ((KeyFieldDefinition)udfDef).Items[i] = new Option();

                        ((KeyFieldDefinition)udfDef).Items[i].Tag = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Items[i].Tag;
                        ((KeyFieldDefinition)udfDef).Items[i].Default = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Items[i].Default;
                        ((KeyFieldDefinition)udfDef).Items[i].Inactive = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Items[i].Inactive;
                        ((KeyFieldDefinition)udfDef).Items[i].AlternateSortValue = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Items[i].AlternateSortValue;
                        ((KeyFieldDefinition)udfDef).Items[i].FieldValue = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Items[i].FieldValue;
                        ((KeyFieldDefinition)udfDef).Items[i].DisplayValue = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Items[i].DisplayValue;
                        ((KeyFieldDefinition)udfDef).Items[i].InternalOptionListId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Items[i].InternalOptionListId;
                        ((KeyFieldDefinition)udfDef).Items[i].OptionListId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Items[i].OptionListId;
                        ((KeyFieldDefinition)udfDef).Items[i].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Items[i]).OwnerAddressBook;
                        ((KeyFieldDefinition)udfDef).Items[i].Key = ((Valraria.Data.MxObject)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Items[i]).Key;
                    }
                    ((KeyFieldDefinition)udfDef).TypeId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).TypeId;
                    ((KeyFieldDefinition)udfDef).DataType = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).DataType;
                    ((KeyFieldDefinition)udfDef).Owner = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Owner;
                    ((KeyFieldDefinition)udfDef).Key = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Key;
                    ((KeyFieldDefinition)udfDef).Folder = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Folder;
                    ((KeyFieldDefinition)udfDef).FormulaStyle = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).FormulaStyle;
                    ((KeyFieldDefinition)udfDef).YesNoStyle = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).YesNoStyle;
                    ((KeyFieldDefinition)udfDef).SingleSelect = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).SingleSelect;
                    ((KeyFieldDefinition)udfDef).Inactive = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Inactive;
                    ((KeyFieldDefinition)udfDef).InInactiveFolder = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).InInactiveFolder;
                    ((KeyFieldDefinition)udfDef).Mandatory = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Mandatory;
                    ((KeyFieldDefinition)udfDef).Modifiable = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Modifiable;
                    ((KeyFieldDefinition)udfDef).FieldName = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).FieldName;
                    ((KeyFieldDefinition)udfDef).Tag = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Tag;

                    // A null library field gives a null field to the client. Each known field type
                    // then gets a new web-service field object, so the client never receives
                    // library types.
                    if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field == null)
                    {
                        ((KeyFieldDefinition)udfDef).Field = null;
                    }
                    else if (((object)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        ((KeyFieldDefinition)udfDef).Field = new MxInteger();
                        ((MxInteger)((KeyFieldDefinition)udfDef).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Value;
                        ((MxInteger)((KeyFieldDefinition)udfDef).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).MaximumValue;
                        ((MxInteger)((KeyFieldDefinition)udfDef).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).MinimumValue;
                        ((MxInteger)((KeyFieldDefinition)udfDef).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Key;
                        ((MxInteger)((KeyFieldDefinition)udfDef).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).OptionListDefined;
                        ((MxInteger)((KeyFieldDefinition)udfDef).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).OptionListExclusive;
                        ((MxInteger)((KeyFieldDefinition)udfDef).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Mandatory;
                        ((MxInteger)((KeyFieldDefinition)udfDef).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).OptionListId;
                        ((MxInteger)((KeyFieldDefinition)udfDef).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).ResourceId;
                        ((MxInteger)((KeyFieldDefinition)udfDef).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Modifiable;
                        ((MxInteger)((KeyFieldDefinition)udfDef).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).FieldLabel;
                        ((MxInteger)((KeyFieldDefinition)udfDef).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).FieldName;
                        ((MxInteger)((KeyFieldDefinition)udfDef).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Tag;
                    }
                    else if (((object)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).GetType() == typeof(Valraria.Data.MxString))
                    {
                        ((KeyFieldDefinition)udfDef).Field = new MxString();
                        ((MxString)((KeyFieldDefinition)udfDef).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).MustBeUserOrGroupKey;
                        ((MxString)((KeyFieldDefinition)udfDef).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).MustBeUserKey;
                        ((MxString)((KeyFieldDefinition)udfDef).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).MaximumCharacters;
                        ((MxString)((KeyFieldDefinition)udfDef).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).MinimumCharacters;
                        ((MxString)((KeyFieldDefinition)udfDef).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Value;
                        ((MxString)((KeyFieldDefinition)udfDef).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Key;
                        ((MxString)((KeyFieldDefinition)udfDef).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).OptionListDefined;
                        ((MxString)((KeyFieldDefinition)udfDef).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).OptionListExclusive;
                        ((MxString)((KeyFieldDefinition)udfDef).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Mandatory;
                        ((MxString)((KeyFieldDefinition)udfDef).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).OptionListId;
                        ((MxString)((KeyFieldDefinition)udfDef).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).ResourceId;
                        ((MxString)((KeyFieldDefinition)udfDef).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Modifiable;
                        ((MxString)((KeyFieldDefinition)udfDef).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).FieldLabel;
                        ((MxString)((KeyFieldDefinition)udfDef).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).FieldName;
                        ((MxString)((KeyFieldDefinition)udfDef).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Tag;
                    }
                    else if (((object)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        ((KeyFieldDefinition)udfDef).Field = new MxBoolean();
                        ((MxBoolean)((KeyFieldDefinition)udfDef).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Value;
                        ((MxBoolean)((KeyFieldDefinition)udfDef).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Key;
                        ((MxBoolean)((KeyFieldDefinition)udfDef).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).OptionListDefined;
                        ((MxBoolean)((KeyFieldDefinition)udfDef).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).OptionListExclusive;
                        ((MxBoolean)((KeyFieldDefinition)udfDef).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Mandatory;
                        ((MxBoolean)((KeyFieldDefinition)udfDef).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).OptionListId;
                        ((MxBoolean)((KeyFieldDefinition)udfDef).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).ResourceId;
                        ((MxBoolean)((KeyFieldDefinition)udfDef).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Modifiable;
                        ((MxBoolean)((KeyFieldDefinition)udfDef).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).FieldLabel;
                        ((MxBoolean)((KeyFieldDefinition)udfDef).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).FieldName;
                        ((MxBoolean)((KeyFieldDefinition)udfDef).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Tag;
                    }
                    else if (((object)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        ((KeyFieldDefinition)udfDef).Field = new MxDouble();
                        ((MxDouble)((KeyFieldDefinition)udfDef).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).DecimalPlaces;
                        ((MxDouble)((KeyFieldDefinition)udfDef).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).MaximumValue;
                        ((MxDouble)((KeyFieldDefinition)udfDef).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).MinimumValue;
                        ((MxDouble)((KeyFieldDefinition)udfDef).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Value;
                        ((MxDouble)((KeyFieldDefinition)udfDef).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Key;
                        ((MxDouble)((KeyFieldDefinition)udfDef).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).OptionListDefined;
                        ((MxDouble)((KeyFieldDefinition)udfDef).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).OptionListExclusive;
                        ((MxDouble)((KeyFieldDefinition)udfDef).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Mandatory;
                        ((MxDouble)((KeyFieldDefinition)udfDef).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).OptionListId;
                        ((MxDouble)((KeyFieldDefinition)udfDef).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).ResourceId;
                        ((MxDouble)((KeyFieldDefinition)udfDef).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Modifiable;
                        ((MxDouble)((KeyFieldDefinition)udfDef).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).FieldLabel;
                        ((MxDouble)((KeyFieldDefinition)udfDef).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).FieldName;
                        ((MxDouble)((KeyFieldDefinition)udfDef).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Tag;
                    }
                    else if (((object)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        ((KeyFieldDefinition)udfDef).Field = new MxDateTime();
                        ((MxDateTime)((KeyFieldDefinition)udfDef).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).NullPossible;
                        ((MxDateTime)((KeyFieldDefinition)udfDef).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).TimeValue;
                        ((MxDateTime)((KeyFieldDefinition)udfDef).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).DateValue;
                        ((MxDateTime)((KeyFieldDefinition)udfDef).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Value;
                        ((MxDateTime)((KeyFieldDefinition)udfDef).Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)udfDef).Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime)((KeyFieldDefinition)udfDef).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)udfDef).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Key;
                        ((MxDateTime)((KeyFieldDefinition)udfDef).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).OptionListDefined;
                        ((MxDateTime)((KeyFieldDefinition)udfDef).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).OptionListExclusive;
                        ((MxDateTime)((KeyFieldDefinition)udfDef).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Mandatory;
                        ((MxDateTime)((KeyFieldDefinition)udfDef).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).OptionListId;
                        ((MxDateTime)((KeyFieldDefinition)udfDef).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).ResourceId;
                        ((MxDateTime)((KeyFieldDefinition)udfDef).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Modifiable;
                        ((MxDateTime)((KeyFieldDefinition)udfDef).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).FieldLabel;
                        ((MxDateTime)((KeyFieldDefinition)udfDef).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).FieldName;
                        ((MxDateTime)((KeyFieldDefinition)udfDef).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Tag;
                    }
                    else if (((object)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).GetType() == typeof(Valraria.Data.MxLong))
                    {
                        ((KeyFieldDefinition)udfDef).Field = new MxLong();
                        ((MxLong)((KeyFieldDefinition)udfDef).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).MaximumValue;
                        ((MxLong)((KeyFieldDefinition)udfDef).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).MinimumValue;
                        ((MxLong)((KeyFieldDefinition)udfDef).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Value;
                        ((MxLong)((KeyFieldDefinition)udfDef).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Key;
                        ((MxLong)((KeyFieldDefinition)udfDef).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).OptionListDefined;
                        ((MxLong)((KeyFieldDefinition)udfDef).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).OptionListExclusive;
                        ((MxLong)((KeyFieldDefinition)udfDef).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Mandatory;
                        ((MxLong)((KeyFieldDefinition)udfDef).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).OptionListId;
                        ((MxLong)((KeyFieldDefinition)udfDef).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).ResourceId;
                        ((MxLong)((KeyFieldDefinition)udfDef).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Modifiable;
                        ((MxLong)((KeyFieldDefinition)udfDef).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).FieldLabel;
                        ((MxLong)((KeyFieldDefinition)udfDef).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).FieldName;
                        ((MxLong)((KeyFieldDefinition)udfDef).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Tag;
                    }
                    else if (((object)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).GetType() == typeof(Valraria.Data.MxTable))
                    {
                        ((KeyFieldDefinition)udfDef).Field = new MxTable();
                        ((MxTable)((KeyFieldDefinition)udfDef).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Items.Count];
                        // Each option is cast to MxAbObject to read OwnerAddressBook and to
                        // MxObject to read Key, so every library option must derive from both
                        // types or the cast throws.
                        for (int i = 0; i < ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Items.Count; i++)
                        {
                            ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[i] = new Option();
                            ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[i].Tag = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Items[i].Tag;
                            ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[i].Default = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Items[i].Default;
                            ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[i].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Items[i].Inactive;
                            ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[i].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Items[i].AlternateSortValue;
                            ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[i].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Items[i].FieldValue;
                            ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[i].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Items[i].DisplayValue;
                            ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[i].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Items[i].InternalOptionListId;
                            ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[i].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Items[i].OptionListId;
                            ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[i].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Items[i]).OwnerAddressBook;
                            ((MxTable)((KeyFieldDefinition)udfDef).Field).Items[i].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Items[i]).Key;

                        }
                        ((MxTable)((KeyFieldDefinition)udfDef).Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Key;
                        ((MxTable)((KeyFieldDefinition)udfDef).Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).OptionListDefined;
                        ((MxTable)((KeyFieldDefinition)udfDef).Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).OptionListExclusive;
                        ((MxTable)((KeyFieldDefinition)udfDef).Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Mandatory;
                        ((MxTable)((KeyFieldDefinition)udfDef).Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).OptionListId;
                        ((MxTable)((KeyFieldDefinition)udfDef).Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).ResourceId;
                        ((MxTable)((KeyFieldDefinition)udfDef).Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Modifiable;
                        ((MxTable)((KeyFieldDefinition)udfDef).Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).FieldLabel;
                        ((MxTable)((KeyFieldDefinition)udfDef).Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).FieldName;
                        ((MxTable)((KeyFieldDefinition)udfDef).Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field).Tag;
                    }
                    else
                    {
                        ((KeyFieldDefinition)udfDef).Field.Modifiable = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field.Modifiable;
                        ((KeyFieldDefinition)udfDef).Field.Key = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field.Key;
                        ((KeyFieldDefinition)udfDef).Field.OptionListDefined = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field.OptionListDefined;
                        ((KeyFieldDefinition)udfDef).Field.OptionListExclusive = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field.OptionListExclusive;
                        ((KeyFieldDefinition)udfDef).Field.Mandatory = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field.Mandatory;
                        ((KeyFieldDefinition)udfDef).Field.OptionListId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field.OptionListId;
                        ((KeyFieldDefinition)udfDef).Field.ResourceId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field.ResourceId;
                        ((KeyFieldDefinition)udfDef).Field.FieldLabel = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field.FieldLabel;
                        ((KeyFieldDefinition)udfDef).Field.FieldName = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field.FieldName;
                        ((KeyFieldDefinition)udfDef).Field.Tag = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)udfdefinition).Field.Tag;
                    }
                }
                else
                {
                    // From here on, values the library computed or confirmed overwrite what the
                    // client sent, including values the client never supplied, such as CodeId and
                    // TypeId.
                    udfDef.CodeId = udfdefinition.CodeId;
                    // The two recurrence flags are never sent inward, so their returned values
                    // always come from the library object. Whatever the client set for them before
                    // the call is replaced.
                    udfDef.AnnuallyRecurringNoYear = udfdefinition.AnnuallyRecurringNoYear;
                    // The two flags are copied independently, and the service does not relate them
                    // to each other. The client receives exactly the pair the library object
                    // holds.
                    udfDef.AnnuallyRecurringWithYear = udfdefinition.AnnuallyRecurringWithYear;
                    // The definition-level MaximumCharacters is separate from the
                    // MaximumCharacters of an MxString field. Both are returned, the field's one
                    // in the string branch further down.
                    udfDef.MaximumCharacters = udfdefinition.MaximumCharacters;
                    // Encrypted is output-only in this method. The client's value is never copied
                    // inward, so setting it before the call cannot change the library's answer in
                    // ReturnValue.
                    udfDef.Encrypted = udfdefinition.Encrypted;
                    // The definition's AlternateSortValue is distinct from each option's
                    // AlternateSortValue, which the loop below copies per item.
                    udfDef.AlternateSortValue = udfdefinition.AlternateSortValue;
                    // UserClass and UserInt travel in both directions, so caller-defined values
                    // survive the round trip.
                    udfDef.UserClass = udfdefinition.UserClass;
                    udfDef.UserInt = udfdefinition.UserInt;

                    // The options array is recreated from the library's list, so the returned
                    // Items always mirror the library, whatever count the client sent.
                    udfDef.Items = new Option[udfdefinition.Items.Count];
                    // The loop walks the library list by index, so the returned array keeps the
                    // library's order. For three library options it runs i = 0, 1, 2 and fills
                    // Items[0] to Items[2]. The library's Items must be non-null, or sizing the
                    // array above throws before the loop starts.
                    for (int i = 0; i < udfdefinition.Items.Count; i++)
                    {
                        // Each slot needs its own new Option because a freshly created array holds
                        // only nulls. The client's original option objects are never reused, so
                        // any Option property not copied below comes back at Option's default.
                        udfDef.Items[i] = new Option();

                        // Tag is copied per option, so each returned option carries the marker the
                        // library holds for that entry.
                        udfDef.Items[i].Tag = udfdefinition.Items[i].Tag;
                        // Default comes from the library per option. The service does not check
                        // how many options are marked as default.
                        udfDef.Items[i].Default = udfdefinition.Items[i].Default;
                        // Inactive options are copied like active ones, nothing is filtered here,
                        // so the client receives every library option and must decide itself
                        // whether to show inactive entries.
                        udfDef.Items[i].Inactive = udfdefinition.Items[i].Inactive;
                        udfDef.Items[i].AlternateSortValue = udfdefinition.Items[i].AlternateSortValue;
                        // FieldValue and DisplayValue are copied separately and neither is derived
                        // from the other here. A client can display one and store the other.
                        udfDef.Items[i].FieldValue = udfdefinition.Items[i].FieldValue;
                        udfDef.Items[i].DisplayValue = udfdefinition.Items[i].DisplayValue;
                        // InternalOptionListId and OptionListId are both passed through unchanged.
                        // The service does not relate either one to the field's OptionListId.
                        udfDef.Items[i].InternalOptionListId = udfdefinition.Items[i].InternalOptionListId;
                        // The loop relies on every library option also being usable as MxAbObject
                        // and MxObject. The two casts that follow read OwnerAddressBook and Key
                        // through those base types.
                        udfDef.Items[i].OptionListId = udfdefinition.Items[i].OptionListId;
                        // This cast throws InvalidCastException if an option does not derive from
                        // MxAbObject, and only MxException is caught below.
                        udfDef.Items[i].OwnerAddressBook = ((Valraria.Data.MxAbObject)udfdefinition.Items[i]).OwnerAddressBook;
                        // Key is read through the MxObject base type.
                        udfDef.Items[i].Key = ((Valraria.Data.MxObject)udfdefinition.Items[i]).Key;
                    }
                    // The type and data-type identifiers come only from the library. Client values
                    // for these are never sent inward.
                    udfDef.TypeId = udfdefinition.TypeId;
                    // DataType is copied as a plain value. The field branches below choose the
                    // returned field class from the library field's runtime type, not from
                    // DataType, so the two are copied independently of each other.
                    udfDef.DataType = udfdefinition.DataType;
                    // Owner is sent only outward: the client's Owner never reaches the library and
                    // is overwritten here.
                    udfDef.Owner = udfdefinition.Owner;
                    // Key is returned so that the client can identify the definition in later
                    // calls.
                    udfDef.Key = udfdefinition.Key;
                    // Folder is returned alongside InInactiveFolder further down. Both come
                    // straight from the library object and are copied without comparing them.
                    udfDef.Folder = udfdefinition.Folder;
                    // FormulaStyle, YesNoStyle and SingleSelect only flow outward in this method.
                    // The client's values for them are replaced by the library's.
                    udfDef.FormulaStyle = udfdefinition.FormulaStyle;
                    udfDef.YesNoStyle = udfdefinition.YesNoStyle;
                    udfDef.SingleSelect = udfdefinition.SingleSelect;
                    // Inactive was sent inward earlier, so this completes its round trip. A client
                    // that sent true receives true unless the library object now holds false.
                    udfDef.Inactive = udfdefinition.Inactive;
                    udfDef.InInactiveFolder = udfdefinition.InInactiveFolder;
                    // Mandatory ends its round trip here. The field-level Mandatory set in the
                    // branches below is a separate value from the library field.
                    udfDef.Mandatory = udfdefinition.Mandatory;
                    // Modifiable is taken from the library, not echoed from the client.
                    udfDef.Modifiable = udfdefinition.Modifiable;
                    // The definition's FieldName is copied here. The field object's own FieldName
                    // is copied separately in each branch below, so the response can carry two
                    // different names.
                    udfDef.FieldName = udfdefinition.FieldName;
                    // Tag goes out and comes back, so a client can use it to match the response to
                    // its request.
                    udfDef.Tag = udfdefinition.Tag;

                    // A null library field gives a null field to the client. Each known field type
                    // then gets a new web-service field object, so the client never receives
                    // library types.
                    if (udfdefinition.Field == null)
                    {
                        // Any field object the client sent is dropped here, so a null in the
                        // result means the library returned no field.
                        udfDef.Field = null;
                    }
                    else if (((object)udfdefinition.Field).GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        // Replacing udfDef.Field, instead of editing it, means the returned field
                        // type always follows the library's field type, whatever type the client
                        // sent.
                        udfDef.Field = new MxInteger();
                        ((MxInteger)udfDef.Field).Value = ((Valraria.Data.MxInteger)udfdefinition.Field).Value;
                        ((MxInteger)udfDef.Field).MaximumValue = ((Valraria.Data.MxInteger)udfdefinition.Field).MaximumValue;
                        ((MxInteger)udfDef.Field).MinimumValue = ((Valraria.Data.MxInteger)udfdefinition.Field).MinimumValue;
                        ((MxInteger)udfDef.Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)udfdefinition.Field).Key;
                        ((MxInteger)udfDef.Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)udfdefinition.Field).OptionListDefined;
                        ((MxInteger)udfDef.Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)udfdefinition.Field).OptionListExclusive;
                        ((MxInteger)udfDef.Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)udfdefinition.Field).Mandatory;
                        ((MxInteger)udfDef.Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)udfdefinition.Field).OptionListId;
                        ((MxInteger)udfDef.Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)udfdefinition.Field).ResourceId;
                        ((MxInteger)udfDef.Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)udfdefinition.Field).Modifiable;
                        ((MxInteger)udfDef.Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)udfdefinition.Field).FieldLabel;
                        ((MxInteger)udfDef.Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)udfdefinition.Field).FieldName;
                        ((MxInteger)udfDef.Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxInteger)udfdefinition.Field).Tag;
                    }
                    else if (((object)udfdefinition.Field).GetType() == typeof(Valraria.Data.MxString))
                    {
                        // The string limits and user-key flags come from the library object, so
                        // the client sees the limits the library applies.
                        udfDef.Field = new MxString();
                        ((MxString)udfDef.Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)udfdefinition.Field).MustBeUserOrGroupKey;
                        ((MxString)udfDef.Field).MustBeUserKey = ((Valraria.Data.MxString)udfdefinition.Field).MustBeUserKey;
                        ((MxString)udfDef.Field).MaximumCharacters = ((Valraria.Data.MxString)udfdefinition.Field).MaximumCharacters;
                        ((MxString)udfDef.Field).MinimumCharacters = ((Valraria.Data.MxString)udfdefinition.Field).MinimumCharacters;
                        ((MxString)udfDef.Field).Value = ((Valraria.Data.MxString)udfdefinition.Field).Value;
                        ((MxString)udfDef.Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxString)udfdefinition.Field).Key;
                        ((MxString)udfDef.Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxString)udfdefinition.Field).OptionListDefined;
                        ((MxString)udfDef.Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxString)udfdefinition.Field).OptionListExclusive;
                        ((MxString)udfDef.Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxString)udfdefinition.Field).Mandatory;
                        ((MxString)udfDef.Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxString)udfdefinition.Field).OptionListId;
                        ((MxString)udfDef.Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxString)udfdefinition.Field).ResourceId;
                        ((MxString)udfDef.Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxString)udfdefinition.Field).Modifiable;
                        ((MxString)udfDef.Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxString)udfdefinition.Field).FieldLabel;
                        ((MxString)udfDef.Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxString)udfdefinition.Field).FieldName;
                        ((MxString)udfDef.Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxString)udfdefinition.Field).Tag;
                    }
                    else if (((object)udfdefinition.Field).GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        // Boolean fields carry only the value plus the common field properties.
                        udfDef.Field = new MxBoolean();
                        ((MxBoolean)udfDef.Field).Value = ((Valraria.Data.MxBoolean)udfdefinition.Field).Value;
                        ((MxBoolean)udfDef.Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)udfdefinition.Field).Key;
                        ((MxBoolean)udfDef.Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)udfdefinition.Field).OptionListDefined;
                        ((MxBoolean)udfDef.Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)udfdefinition.Field).OptionListExclusive;
                        ((MxBoolean)udfDef.Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)udfdefinition.Field).Mandatory;
                        ((MxBoolean)udfDef.Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)udfdefinition.Field).OptionListId;
                        ((MxBoolean)udfDef.Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)udfdefinition.Field).ResourceId;
                        ((MxBoolean)udfDef.Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)udfdefinition.Field).Modifiable;
                        ((MxBoolean)udfDef.Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)udfdefinition.Field).FieldLabel;
                        ((MxBoolean)udfDef.Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)udfdefinition.Field).FieldName;
                        ((MxBoolean)udfDef.Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)udfdefinition.Field).Tag;
                    }
                    else if (((object)udfdefinition.Field).GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        // DecimalPlaces and the range bounds are returned so that the client can
                        // format and check values the same way as the library.
                        udfDef.Field = new MxDouble();
                        ((MxDouble)udfDef.Field).DecimalPlaces = ((Valraria.Data.MxDouble)udfdefinition.Field).DecimalPlaces;
                        ((MxDouble)udfDef.Field).MaximumValue = ((Valraria.Data.MxDouble)udfdefinition.Field).MaximumValue;
                        ((MxDouble)udfDef.Field).MinimumValue = ((Valraria.Data.MxDouble)udfdefinition.Field).MinimumValue;
                        ((MxDouble)udfDef.Field).Value = ((Valraria.Data.MxDouble)udfdefinition.Field).Value;
                        ((MxDouble)udfDef.Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)udfdefinition.Field).Key;
                        ((MxDouble)udfDef.Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)udfdefinition.Field).OptionListDefined;
                        ((MxDouble)udfDef.Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)udfdefinition.Field).OptionListExclusive;
                        ((MxDouble)udfDef.Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)udfdefinition.Field).Mandatory;
                        ((MxDouble)udfDef.Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)udfdefinition.Field).OptionListId;
                        ((MxDouble)udfDef.Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)udfdefinition.Field).ResourceId;
                        ((MxDouble)udfDef.Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)udfdefinition.Field).Modifiable;
                        ((MxDouble)udfDef.Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)udfdefinition.Field).FieldLabel;
                        ((MxDouble)udfDef.Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)udfdefinition.Field).FieldName;
                        ((MxDouble)udfDef.Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxDouble)udfdefinition.Field).Tag;
                    }
                    else if (((object)udfdefinition.Field).GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        // The three pattern values are read from static members of the library
                        // MxDateTime type, not from this field instance, so every date/time field
                        // returns the same patterns.
                        udfDef.Field = new MxDateTime();
                        ((MxDateTime)udfDef.Field).NullPossible = ((Valraria.Data.MxDateTime)udfdefinition.Field).NullPossible;
                        ((MxDateTime)udfDef.Field).TimeValue = ((Valraria.Data.MxDateTime)udfdefinition.Field).TimeValue;
                        ((MxDateTime)udfDef.Field).DateValue = ((Valraria.Data.MxDateTime)udfdefinition.Field).DateValue;
                        ((MxDateTime)udfDef.Field).Value = ((Valraria.Data.MxDateTime)udfdefinition.Field).Value;
                        ((MxDateTime)udfDef.Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime)udfDef.Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime)udfDef.Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)udfDef.Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)udfdefinition.Field).Key;
                        ((MxDateTime)udfDef.Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)udfdefinition.Field).OptionListDefined;
                        ((MxDateTime)udfDef.Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)udfdefinition.Field).OptionListExclusive;
                        ((MxDateTime)udfDef.Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)udfdefinition.Field).Mandatory;
                        ((MxDateTime)udfDef.Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)udfdefinition.Field).OptionListId;
                        ((MxDateTime)udfDef.Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)udfdefinition.Field).ResourceId;
                        ((MxDateTime)udfDef.Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)udfdefinition.Field).Modifiable;
                        ((MxDateTime)udfDef.Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)udfdefinition.Field).FieldLabel;
                        ((MxDateTime)udfDef.Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)udfdefinition.Field).FieldName;
                        ((MxDateTime)udfDef.Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)udfdefinition.Field).Tag;
                    }
                    else if (((object)udfdefinition.Field).GetType() == typeof(Valraria.Data.MxLong))
                    {
                        // Long fields return their range bounds alongside the value.
                        udfDef.Field = new MxLong();
                        ((MxLong)udfDef.Field).MaximumValue = ((Valraria.Data.MxLong)udfdefinition.Field).MaximumValue;
                        ((MxLong)udfDef.Field).MinimumValue = ((Valraria.Data.MxLong)udfdefinition.Field).MinimumValue;
                        ((MxLong)udfDef.Field).Value = ((Valraria.Data.MxLong)udfdefinition.Field).Value;
                        ((MxLong)udfDef.Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxLong)udfdefinition.Field).Key;
                        ((MxLong)udfDef.Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxLong)udfdefinition.Field).OptionListDefined;
                        ((MxLong)udfDef.Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxLong)udfdefinition.Field).OptionListExclusive;
                        ((MxLong)udfDef.Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxLong)udfdefinition.Field).Mandatory;
                        ((MxLong)udfDef.Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxLong)udfdefinition.Field).OptionListId;
                        ((MxLong)udfDef.Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxLong)udfdefinition.Field).ResourceId;
                        ((MxLong)udfDef.Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxLong)udfdefinition.Field).Modifiable;
                        ((MxLong)udfDef.Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxLong)udfdefinition.Field).FieldLabel;
                        ((MxLong)udfDef.Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxLong)udfdefinition.Field).FieldName;
                        ((MxLong)udfDef.Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxLong)udfdefinition.Field).Tag;
                    }
                    else if (((object)udfdefinition.Field).GetType() == typeof(Valraria.Data.MxTable))
                    {
                        // Table options are rebuilt into a new array sized from the library's
                        // Items.Count. An empty library list gives an empty array, not null.
                        udfDef.Field = new MxTable();
                        ((MxTable)udfDef.Field).Items = new Option[((Valraria.Data.MxTable)udfdefinition.Field).Items.Count];
                        // Each option is cast to MxAbObject to read OwnerAddressBook and to
                        // MxObject to read Key, so every library option must derive from both
                        // types or the cast throws.
                        for (int i = 0; i < ((Valraria.Data.MxTable)udfdefinition.Field).Items.Count; i++)
                        {
                            ((MxTable)udfDef.Field).Items[i] = new Option();
                            ((MxTable)udfDef.Field).Items[i].Tag = ((Valraria.Data.MxTable)udfdefinition.Field).Items[i].Tag;
                            ((MxTable)udfDef.Field).Items[i].Default = ((Valraria.Data.MxTable)udfdefinition.Field).Items[i].Default;
                            ((MxTable)udfDef.Field).Items[i].Inactive = ((Valraria.Data.MxTable)udfdefinition.Field).Items[i].Inactive;
                            ((MxTable)udfDef.Field).Items[i].AlternateSortValue = ((Valraria.Data.MxTable)udfdefinition.Field).Items[i].AlternateSortValue;
                            ((MxTable)udfDef.Field).Items[i].FieldValue = ((Valraria.Data.MxTable)udfdefinition.Field).Items[i].FieldValue;
                            ((MxTable)udfDef.Field).Items[i].DisplayValue = ((Valraria.Data.MxTable)udfdefinition.Field).Items[i].DisplayValue;
                            ((MxTable)udfDef.Field).Items[i].InternalOptionListId = ((Valraria.Data.MxTable)udfdefinition.Field).Items[i].InternalOptionListId;
                            ((MxTable)udfDef.Field).Items[i].OptionListId = ((Valraria.Data.MxTable)udfdefinition.Field).Items[i].OptionListId;
                            ((MxTable)udfDef.Field).Items[i].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.MxTable)udfdefinition.Field).Items[i]).OwnerAddressBook;
                            ((MxTable)udfDef.Field).Items[i].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)udfdefinition.Field).Items[i]).Key;

                        }
                        ((MxTable)udfDef.Field).Key = ((Valraria.Data.MxField)(Valraria.Data.MxTable)udfdefinition.Field).Key;
                        ((MxTable)udfDef.Field).OptionListDefined = ((Valraria.Data.MxField)(Valraria.Data.MxTable)udfdefinition.Field).OptionListDefined;
                        ((MxTable)udfDef.Field).OptionListExclusive = ((Valraria.Data.MxField)(Valraria.Data.MxTable)udfdefinition.Field).OptionListExclusive;
                        ((MxTable)udfDef.Field).Mandatory = ((Valraria.Data.MxField)(Valraria.Data.MxTable)udfdefinition.Field).Mandatory;
                        ((MxTable)udfDef.Field).OptionListId = ((Valraria.Data.MxField)(Valraria.Data.MxTable)udfdefinition.Field).OptionListId;
                        ((MxTable)udfDef.Field).ResourceId = ((Valraria.Data.MxField)(Valraria.Data.MxTable)udfdefinition.Field).ResourceId;
                        ((MxTable)udfDef.Field).Modifiable = ((Valraria.Data.MxField)(Valraria.Data.MxTable)udfdefinition.Field).Modifiable;
                        ((MxTable)udfDef.Field).FieldLabel = ((Valraria.Data.MxField)(Valraria.Data.MxTable)udfdefinition.Field).FieldLabel;
                        ((MxTable)udfDef.Field).FieldName = ((Valraria.Data.MxField)(Valraria.Data.MxTable)udfdefinition.Field).FieldName;
                        ((MxTable)udfDef.Field).Tag = ((Valraria.Data.MxField)(Valraria.Data.MxTable)udfdefinition.Field).Tag;
                    }
                    else
                    {
                        // For a field type not listed above, the client's existing field object is
                        // updated in place. This requires udfDef.Field to be non-null here.
                        udfDef.Field.Key = udfdefinition.Field.Key;
                        // Only the common field properties are copied in this branch. Because the
                        // client's object is edited in place and not replaced, any
                        // subtype-specific data it held stays as the client sent it.
                        udfDef.Field.OptionListDefined = udfdefinition.Field.OptionListDefined;
                        udfDef.Field.OptionListExclusive = udfdefinition.Field.OptionListExclusive;
                        // The field-level Mandatory returned here is separate from the
                        // definition-level Mandatory copied above. Both come from the library.
                        udfDef.Field.Mandatory = udfdefinition.Field.Mandatory;
                        // OptionListId is output-only in every branch. No path sends the client's
                        // field OptionListId inward.
                        udfDef.Field.OptionListId = udfdefinition.Field.OptionListId;
                        // ResourceId likewise flows only outward, overwriting the client's value.
                        udfDef.Field.ResourceId = udfdefinition.Field.ResourceId;
                        // Modifiable is taken from the library, so the client learns whether the
                        // field can be edited.
                        udfDef.Field.Modifiable = udfdefinition.Field.Modifiable;
                        // FieldLabel comes from the library field, so the client's label is
                        // replaced rather than kept.
                        udfDef.Field.FieldLabel = udfdefinition.Field.FieldLabel;
                        udfDef.Field.FieldName = udfdefinition.Field.FieldName;
                        // Tag is copied last. It is the one field property that also went inward,
                        // and only when the client's field was modifiable, so this completes its
                        // round trip in that case.
                        udfDef.Field.Tag = udfdefinition.Field.Tag;
                    }
                }

            }
            catch (MxException err)
            {
                // On failure, ReturnValue and udfDef keep whatever had been assigned before the
                // exception, so the client should check errMsg or the returned flag before using
                // them.
                returnValue = false;

                // A new ErrorMessage carries the library's message and detail back through the out
                // parameter.
                errMsg = new ErrorMessage();
                // Only ErrorDetail and ErrorMessage are taken from the caught exception. Its type,
                // inner exception and stack trace do not reach the client.
                errMsg.Detail = err.ErrorDetail;
                // The text comes from the exception's own ErrorMessage property, not from the
                // standard Exception.Message.
                errMsg.Message = err.ErrorMessage;
            }

            // True means the call and copy-back finished. The answer to the company question is in
            // ReturnValue, not here.
            return returnValue;
        }

        #endregion AbEntryAccess

    }
}
