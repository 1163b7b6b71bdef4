/*
 * Reads one user-defined field value through the Valraria.Data library and exposes the read as a
 * SOAP web method. It translates between the service-side types the web method serializes and the
 * library's own types, in both directions. A call turns the caller's definition into a newly built
 * library definition, passes it with the parent key to UdfAccess.ReadUdf, and then copies the
 * library's definition and the returned field back into new or updated service-side objects. At
 * each crossing the field type is chosen by exact runtime type: seven known kinds get a
 * type-specific copy and any other type gets only the members common to all fields. The UdfAccess
 * is created fresh for each call from the login string. A library MxException becomes a false
 * return with errMsg filled, while any other exception leaves the method unchanged.
 */
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Reads one user-defined field value for the record identified by sParentKey. It runs in three
    /// stages. First it builds a library definition from the caller's SOAP definition. Then it
    /// reads the value through UdfAccess. Finally it copies the library's definition back into
    /// pUdfDefinition and the value into ReturnValue. Returns false, with errMsg filled, only when
    /// the library throws MxException.
    /// </summary>
    [WebMethod]
    public bool UdfAccessReadUdf(string sLoginString, ref UdfDefinition pUdfDefinition, string sParentKey, ref MxField ReturnValue, out ErrorMessage errMsg)
    {
        // The flag starts out true and only the MxException handler sets it to false. Every path
        // that reaches the final return without that exception therefore reports success, even
        // when a field type fell into one of the fallback branches and was only partly copied.
        bool bSuccess = true;
        // errMsg stays null on success, so callers can rely on a null errMsg together with a true
        // return.
        errMsg = null;
        // The try block covers everything from getting the address book master to the last write
        // into ReturnValue. An MxException raised anywhere in this block, not just in ReadUdf,
        // ends in the same false return with errMsg filled.
        try {
            // The address book master has to be obtained before anything else, because the
            // UdfAccess that performs the read is created from it on the next line. If this call
            // throws an MxException, nothing has been written to the ref parameters yet.
            Valraria.Data.AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            // The login string goes straight to CreateUdfAccess. This method does no checking of
            // it, so any rejection of the login comes from the library, and an MxException from it
            // is reported through errMsg like any other library failure.
            Valraria.Data.UdfAccess pUdfAccess = oAddressBookMaster.CreateUdfAccess(sLoginString);
            // Set before ReadUdf so the read runs with this option off. The FieldLabel values
            // copied back later come from the library as it left them under this setting.
            pUdfAccess.PopulateFieldLabels = false;
            // This local is the library-side definition. Exactly one of the two branches below
            // assigns it, ReadUdf then receives it, and afterwards the write-back reads it. It is
            // the single object that carries the definition's state across the read.
            Valraria.Data.UdfDefinition pUdfDefinitionTemp;
            // This is an exact type match, not an is-check. Only an object whose runtime type is
            // exactly KeyFieldDefinition takes this branch. Any other type, including a further
            // subclass, is mapped as a plain UdfDefinition.
            if (pUdfDefinition.GetType() == typeof(KeyFieldDefinition))
            {
                // A library KeyFieldDefinition is created so that the library receives the
                // key-field form. The write-back after the read tests the runtime type of this
                // same object, which keeps the input path and the output path paired for a given
                // call.
                pUdfDefinitionTemp = new Valraria.Data.KeyFieldDefinition();
                // A null sort value from the caller is skipped, so the library object keeps
                // whatever it was constructed with instead of being set to null.
                if (((KeyFieldDefinition)pUdfDefinition).KeyFieldSortValue != null) ((Valraria.Data.KeyFieldDefinition)pUdfDefinitionTemp).KeyFieldSortValue = ((KeyFieldDefinition)pUdfDefinition).KeyFieldSortValue;
                // The cast to KeyFieldDefinition repeats the one the exact-type test above has
                // already proven, so it cannot fail here. The definition-level members from
                // UserClass down to DataType are copied with no null checks, so a null reference
                // from the caller arrives in the library object as null.
                pUdfDefinitionTemp.UserClass = ((KeyFieldDefinition)pUdfDefinition).UserClass;
                // UserInt is sent in here and written back from the library after the read, so the
                // caller's value survives the round trip unless the library changes it.
                pUdfDefinitionTemp.UserInt = ((KeyFieldDefinition)pUdfDefinition).UserInt;
                // Inactive and InInactiveFolder are both sent to the library. The write-back later
                // replaces the caller's values with the library's values for both members, so
                // whatever the library object holds after the read is what the caller receives.
                pUdfDefinitionTemp.Inactive = ((KeyFieldDefinition)pUdfDefinition).Inactive;
                // InInactiveFolder is copied independently of Inactive. The code links the two
                // members in neither direction, so any combination the caller sends reaches the
                // library as given.
                pUdfDefinitionTemp.InInactiveFolder = ((KeyFieldDefinition)pUdfDefinition).InInactiveFolder;
                // This is the definition's own Mandatory member. It is separate from the Mandatory
                // member of the Field object, which this input mapping does not send at all.
                pUdfDefinitionTemp.Mandatory = ((KeyFieldDefinition)pUdfDefinition).Mandatory;
                // The caller's Tag is handed to the library definition. After the read it is
                // copied back from the library object into the caller's definition, so the Tag the
                // caller gets back is the library's.
                pUdfDefinitionTemp.Tag = ((KeyFieldDefinition)pUdfDefinition).Tag;
                // The definition Key is copied before the read, alongside the separate sParentKey
                // argument that ReadUdf receives directly. After the read, the library object's
                // Key replaces the caller's Key.
                pUdfDefinitionTemp.Key = ((KeyFieldDefinition)pUdfDefinition).Key;
                // DataType is copied as a plain value and plays no part in the choice below. The
                // field branches dispatch on the actual class of the caller's Field object, so a
                // DataType that disagrees with the field's class is passed through unchanged.
                pUdfDefinitionTemp.DataType = ((KeyFieldDefinition)pUdfDefinition).DataType;
                // The field value is copied only when the caller's field reports itself as
                // modifiable.
                if (((KeyFieldDefinition)pUdfDefinition).Field.Modifiable)
                {
                    // Each branch matches the exact runtime type of the caller's field. It then
                    // gives the library definition a field of the same-named library type.
                    if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxInteger))
                    {
                        // A new library MxInteger becomes the definition's Field. Value is copied
                        // with no null check. Only Value and Tag are read from the caller's field,
                        // so MinimumValue, MaximumValue and the option-list members the caller may
                        // have set are not sent to the library.
                        pUdfDefinitionTemp.Field = new Valraria.Data.MxInteger();
                        ((Valraria.Data.MxInteger)pUdfDefinitionTemp.Field).Value = ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        // Tag is assigned through the base Field reference after the concrete
                        // field has been created. The same assignment pattern ends every listed
                        // branch, so the library field's Tag always matches the caller's field Tag
                        // on these paths.
                        pUdfDefinitionTemp.Field.Tag = ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Tag;
                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxString))
                    {
                        // A new library MxString takes the place of the definition's Field. Only
                        // Value and Tag are read from the caller's string field, so its character
                        // limits and its user or group key constraints stay on the caller's side.
                        pUdfDefinitionTemp.Field = new Valraria.Data.MxString();
                        // A null string value is skipped, so the library field keeps its
                        // constructed default instead of receiving null.
                        if (((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Value != null) ((Valraria.Data.MxString)pUdfDefinitionTemp.Field).Value = ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        // The Tag is copied whether or not the string Value was null. A caller
                        // field with a null Value and a Tag therefore reaches the library with the
                        // library's default Value and the caller's Tag.
                        pUdfDefinitionTemp.Field.Tag = ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Tag;
                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxBoolean))
                    {
                        // Unlike the string branch, the boolean Value is copied with no null
                        // check. The caller's value, true or false, always replaces the library
                        // default.
                        pUdfDefinitionTemp.Field = new Valraria.Data.MxBoolean();
                        ((Valraria.Data.MxBoolean)pUdfDefinitionTemp.Field).Value = ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        // Tag is the only other member of the caller's boolean field that travels
                        // to the library. Key, FieldName and the option-list settings on the
                        // caller's field are left behind.
                        pUdfDefinitionTemp.Field.Tag = ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Tag;
                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxDouble))
                    {
                        // A new library MxDouble receives only Value and Tag. DecimalPlaces,
                        // MinimumValue and MaximumValue from the caller are not sent, so the
                        // library works with its own settings for these, and those settings come
                        // back later in the write-back.
                        pUdfDefinitionTemp.Field = new Valraria.Data.MxDouble();
                        ((Valraria.Data.MxDouble)pUdfDefinitionTemp.Field).Value = ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        // Tag is copied last, after Value, through the base Field reference of the
                        // library definition.
                        pUdfDefinitionTemp.Field.Tag = ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Tag;
                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxDateTime))
                    {
                        // A new library MxDateTime is created. Its NullPossible flag and the
                        // pattern strings on the caller's field are not sent. Only the three value
                        // members, each checked for null, and Tag reach the library.
                        pUdfDefinitionTemp.Field = new Valraria.Data.MxDateTime();
                        // TimeValue, DateValue and Value are each copied only when non-null. Value
                        // is assigned last, so when all three are given, Value is the final write
                        // to the library field.
                        if (((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).TimeValue != null) ((Valraria.Data.MxDateTime)pUdfDefinitionTemp.Field).TimeValue = ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).TimeValue;
                        // DateValue is checked for null and assigned separately from TimeValue. A
                        // caller can therefore send just a date, just a time, or both, and the
                        // members left null keep the library field's constructed values.
                        if (((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).DateValue != null) ((Valraria.Data.MxDateTime)pUdfDefinitionTemp.Field).DateValue = ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).DateValue;
                        // If TimeValue and DateValue are both null but Value is set, this
                        // assignment is the only value member the library field receives from the
                        // caller.
                        if (((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Value != null) ((Valraria.Data.MxDateTime)pUdfDefinitionTemp.Field).Value = ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        // Tag is copied whatever the three value members held. With all of them
                        // null, the library date field keeps its constructed values and receives
                        // only the caller's Tag.
                        pUdfDefinitionTemp.Field.Tag = ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Tag;
                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxLong))
                    {
                        // The long branch follows the integer branch. Value is copied with no null
                        // check, and only Value and Tag travel, so the caller's MinimumValue and
                        // MaximumValue are not sent.
                        pUdfDefinitionTemp.Field = new Valraria.Data.MxLong();
                        ((Valraria.Data.MxLong)pUdfDefinitionTemp.Field).Value = ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Value;
                        // Tag is set through the base Field reference, matching the other listed
                        // branches.
                        pUdfDefinitionTemp.Field.Tag = ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Tag;
                    }
                    else if (((KeyFieldDefinition)pUdfDefinition).Field.GetType() == typeof(MxTable))
                    {
                        // For a table field, a new library MxTable is created and none of the
                        // caller's Items are copied into it. The library table starts with
                        // whatever its constructor gives it.
                        pUdfDefinitionTemp.Field = new Valraria.Data.MxTable();
                        // The Tag is the only member the caller's table field contributes. The
                        // option list the caller gets back comes entirely from the library after
                        // the read.
                        pUdfDefinitionTemp.Field.Tag = ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Tag;
                    }
                    else
                    {
                        // For a field type not listed above, only the Tag travels to the library.
                        pUdfDefinitionTemp.Field.Tag = ((KeyFieldDefinition)pUdfDefinition).Field.Tag;
                    }
                }
            }
            else
            {
                // This is the plain-definition path. It copies the same members as the key-field
                // path, minus KeyFieldSortValue.
                pUdfDefinitionTemp = new Valraria.Data.UdfDefinition();
                // In this path the caller's object is read through its declared UdfDefinition
                // type. That includes a subclass of KeyFieldDefinition, because the exact-type
                // test above rejects it. Such an object goes through the plain mapping both in and
                // out, so its KeyFieldSortValue is neither sent nor returned.
                pUdfDefinitionTemp.UserClass = pUdfDefinition.UserClass;
                // UserInt is copied before the read and copied back from the library afterwards,
                // the same round trip as in the key-field path.
                pUdfDefinitionTemp.UserInt = pUdfDefinition.UserInt;
                // Inactive is sent to the library and later replaced on the caller's object by the
                // library's value after the read.
                pUdfDefinitionTemp.Inactive = pUdfDefinition.Inactive;
                // InInactiveFolder is copied separately from Inactive, and the code does not check
                // the two members against each other.
                pUdfDefinitionTemp.InInactiveFolder = pUdfDefinition.InInactiveFolder;
                // This is the definition-level Mandatory flag. The Mandatory flag on the Field
                // object is not part of this input mapping.
                pUdfDefinitionTemp.Mandatory = pUdfDefinition.Mandatory;
                // The caller's Tag goes to the library definition, and the library's Tag is copied
                // back over it once ReadUdf has returned.
                pUdfDefinitionTemp.Tag = pUdfDefinition.Tag;
                // The definition Key is set before the read. The parent record is identified
                // separately by sParentKey, which is handed directly to ReadUdf.
                pUdfDefinitionTemp.Key = pUdfDefinition.Key;
                // DataType is copied as it stands. The field branch below is chosen from the Field
                // object's runtime class, not from this value.
                pUdfDefinitionTemp.DataType = pUdfDefinition.DataType;
                // The field value is copied only when the caller's field reports itself as
                // modifiable.
                if (pUdfDefinition.Field.Modifiable)
                {
                    // The caller's field is matched by exact runtime type, so a subclass of
                    // MxInteger does not take this branch. It falls to the final else, which
                    // copies only the Tag.
                    if (pUdfDefinition.Field.GetType() == typeof(MxInteger))
                    {
                        // A new library MxInteger replaces the definition's Field. Only Value and
                        // Tag are taken from the caller, and the value is copied with no null
                        // check.
                        pUdfDefinitionTemp.Field = new Valraria.Data.MxInteger();
                        ((Valraria.Data.MxInteger)pUdfDefinitionTemp.Field).Value = ((MxInteger)pUdfDefinition.Field).Value;
                        // Tag is set through the base Field reference once the concrete library
                        // field exists.
                        pUdfDefinitionTemp.Field.Tag = ((MxInteger)pUdfDefinition.Field).Tag;
                    }
                    else if (pUdfDefinition.Field.GetType() == typeof(MxString))
                    {
                        // A new library MxString is created. The caller's character limits and key
                        // constraints are not sent, only Value and Tag.
                        pUdfDefinitionTemp.Field = new Valraria.Data.MxString();
                        // A null caller string is skipped, leaving the library default in place.
                        if (((MxString)pUdfDefinition.Field).Value != null) ((Valraria.Data.MxString)pUdfDefinitionTemp.Field).Value = ((MxString)pUdfDefinition.Field).Value;
                        // The Tag is copied even when the caller's Value was null and skipped, so
                        // the library field can carry the caller's Tag with its own default Value.
                        pUdfDefinitionTemp.Field.Tag = ((MxString)pUdfDefinition.Field).Tag;
                    }
                    else if (pUdfDefinition.Field.GetType() == typeof(MxBoolean))
                    {
                        // The boolean Value is copied unconditionally, so the caller's value, true
                        // or false, replaces the library default.
                        pUdfDefinitionTemp.Field = new Valraria.Data.MxBoolean();
                        ((Valraria.Data.MxBoolean)pUdfDefinitionTemp.Field).Value = ((MxBoolean)pUdfDefinition.Field).Value;
                        // Tag is the only other member of the caller's boolean field that reaches
                        // the library.
                        pUdfDefinitionTemp.Field.Tag = ((MxBoolean)pUdfDefinition.Field).Tag;
                    }
                    else if (pUdfDefinition.Field.GetType() == typeof(MxDouble))
                    {
                        // Only Value and Tag of the caller's double reach the library.
                        // DecimalPlaces and the value range are left on the caller's side, and the
                        // library's values for them come back later in the write-back.
                        pUdfDefinitionTemp.Field = new Valraria.Data.MxDouble();
                        ((Valraria.Data.MxDouble)pUdfDefinitionTemp.Field).Value = ((MxDouble)pUdfDefinition.Field).Value;
                        // Tag is assigned after Value through the base Field reference.
                        pUdfDefinitionTemp.Field.Tag = ((MxDouble)pUdfDefinition.Field).Tag;
                    }
                    else if (pUdfDefinition.Field.GetType() == typeof(MxDateTime))
                    {
                        // A new library MxDateTime is created. NullPossible and the pattern
                        // strings on the caller's field are not sent.
                        pUdfDefinitionTemp.Field = new Valraria.Data.MxDateTime();
                        // These are copied independently and only when non-null. Value is written
                        // last.
                        if (((MxDateTime)pUdfDefinition.Field).TimeValue != null) ((Valraria.Data.MxDateTime)pUdfDefinitionTemp.Field).TimeValue = ((MxDateTime)pUdfDefinition.Field).TimeValue;
                        // DateValue is checked for null independently of TimeValue, so a date-only
                        // or time-only input leaves the other member at the library's constructed
                        // value.
                        if (((MxDateTime)pUdfDefinition.Field).DateValue != null) ((Valraria.Data.MxDateTime)pUdfDefinitionTemp.Field).DateValue = ((MxDateTime)pUdfDefinition.Field).DateValue;
                        // If only Value is non-null, this is the single value member the library
                        // date field receives from the caller.
                        if (((MxDateTime)pUdfDefinition.Field).Value != null) ((Valraria.Data.MxDateTime)pUdfDefinitionTemp.Field).Value = ((MxDateTime)pUdfDefinition.Field).Value;
                        // Tag is copied in every case, including when all three value members were
                        // null and skipped.
                        pUdfDefinitionTemp.Field.Tag = ((MxDateTime)pUdfDefinition.Field).Tag;
                    }
                    else if (pUdfDefinition.Field.GetType() == typeof(MxLong))
                    {
                        // The long branch copies only Value, with no null check, and Tag. The
                        // caller's MinimumValue and MaximumValue are not sent.
                        pUdfDefinitionTemp.Field = new Valraria.Data.MxLong();
                        ((Valraria.Data.MxLong)pUdfDefinitionTemp.Field).Value = ((MxLong)pUdfDefinition.Field).Value;
                        // Tag is set through the base Field reference, as in the other listed
                        // branches.
                        pUdfDefinitionTemp.Field.Tag = ((MxLong)pUdfDefinition.Field).Tag;
                    }
                    else if (pUdfDefinition.Field.GetType() == typeof(MxTable))
                    {
                        // For a table field the caller's Items are not copied. The new library
                        // MxTable starts with its constructed contents.
                        pUdfDefinitionTemp.Field = new Valraria.Data.MxTable();
                        // Only the Tag comes from the caller's table field. The option list
                        // returned to the caller after the read is built entirely from the
                        // library's data.
                        pUdfDefinitionTemp.Field.Tag = ((MxTable)pUdfDefinition.Field).Tag;
                    }
                    else
                    {
                        // For an unlisted field type, only the Tag reaches the library.
                        pUdfDefinitionTemp.Field.Tag = pUdfDefinition.Field.Tag;
                    }
                }
            }
            // The read happens after the definition has been fully mapped, and before anything is
            // written back. If ReadUdf throws MxException, pUdfDefinition and ReturnValue are
            // returned to the caller untouched.
            Valraria.Data.MxField oReturnValue = pUdfAccess.ReadUdf(pUdfDefinitionTemp, sParentKey);
            // The branch depends on the library definition's type, which was fixed by the
            // exact-type choice made earlier. A KeyFieldDefinition input therefore always comes
            // back through this branch, and the casts of pUdfDefinition to KeyFieldDefinition
            // hold.
            if (pUdfDefinitionTemp.GetType() == typeof(Valraria.Data.KeyFieldDefinition))
            {
                ((KeyFieldDefinition)pUdfDefinition).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)pUdfDefinitionTemp).KeyFieldSortValue;
                ((KeyFieldDefinition)pUdfDefinition).CodeId = pUdfDefinitionTemp.CodeId;
                ((KeyFieldDefinition)pUdfDefinition).AnnuallyRecurringNoYear = pUdfDefinitionTemp.AnnuallyRecurringNoYear;
                ((KeyFieldDefinition)pUdfDefinition).AnnuallyRecurringWithYear = pUdfDefinitionTemp.AnnuallyRecurringWithYear;
                ((KeyFieldDefinition)pUdfDefinition).MaximumCharacters = pUdfDefinitionTemp.MaximumCharacters;
                ((KeyFieldDefinition)pUdfDefinition).Encrypted = pUdfDefinitionTemp.Encrypted;
                ((KeyFieldDefinition)pUdfDefinition).AlternateSortValue = pUdfDefinitionTemp.AlternateSortValue;
                ((KeyFieldDefinition)pUdfDefinition).UserClass = pUdfDefinitionTemp.UserClass;
                ((KeyFieldDefinition)pUdfDefinition).UserInt = pUdfDefinitionTemp.UserInt;
                ((KeyFieldDefinition)pUdfDefinition).Items = new Option[pUdfDefinitionTemp.Items.Count];
                // The caller's Items array is replaced, not merged. Its length always equals the
                // library's Items.Count, so a count of 0 yields an empty array rather than null.
                for (int i = 0; i < pUdfDefinitionTemp.Items.Count; ++i)
                {
                    ((KeyFieldDefinition)pUdfDefinition).Items[i] = new Option();
                    ((KeyFieldDefinition)pUdfDefinition).Items[i].Tag = pUdfDefinitionTemp.Items[i].Tag;
                    ((KeyFieldDefinition)pUdfDefinition).Items[i].Default = pUdfDefinitionTemp.Items[i].Default;
                    ((KeyFieldDefinition)pUdfDefinition).Items[i].Inactive = pUdfDefinitionTemp.Items[i].Inactive;
                    ((KeyFieldDefinition)pUdfDefinition).Items[i].AlternateSortValue = pUdfDefinitionTemp.Items[i].AlternateSortValue;
                    ((KeyFieldDefinition)pUdfDefinition).Items[i].FieldValue = pUdfDefinitionTemp.Items[i].FieldValue;
                    ((KeyFieldDefinition)pUdfDefinition).Items[i].DisplayValue = pUdfDefinitionTemp.Items[i].DisplayValue;
                    ((KeyFieldDefinition)pUdfDefinition).Items[i].InternalOptionListId = pUdfDefinitionTemp.Items[i].InternalOptionListId;
                    ((KeyFieldDefinition)pUdfDefinition).Items[i].OptionListId = pUdfDefinitionTemp.Items[i].OptionListId;
                    ((KeyFieldDefinition)pUdfDefinition).Items[i].OwnerAddressBook = ((Valraria.Data.MxAbObject)pUdfDefinitionTemp.Items[i]).OwnerAddressBook;
                    ((KeyFieldDefinition)pUdfDefinition).Items[i].Key = ((Valraria.Data.MxObject)pUdfDefinitionTemp.Items[i]).Key;
                }
                ((KeyFieldDefinition)pUdfDefinition).TypeId = pUdfDefinitionTemp.TypeId;
                ((KeyFieldDefinition)pUdfDefinition).DataType = pUdfDefinitionTemp.DataType;
                ((KeyFieldDefinition)pUdfDefinition).Owner = pUdfDefinitionTemp.Owner;
                ((KeyFieldDefinition)pUdfDefinition).Key = pUdfDefinitionTemp.Key;
                ((KeyFieldDefinition)pUdfDefinition).Folder = pUdfDefinitionTemp.Folder;
                ((KeyFieldDefinition)pUdfDefinition).FormulaStyle = pUdfDefinitionTemp.FormulaStyle;
                ((KeyFieldDefinition)pUdfDefinition).YesNoStyle = pUdfDefinitionTemp.YesNoStyle;
                ((KeyFieldDefinition)pUdfDefinition).SingleSelect = pUdfDefinitionTemp.SingleSelect;
                ((KeyFieldDefinition)pUdfDefinition).Inactive = pUdfDefinitionTemp.Inactive;
                ((KeyFieldDefinition)pUdfDefinition).InInactiveFolder = pUdfDefinitionTemp.InInactiveFolder;
                ((KeyFieldDefinition)pUdfDefinition).Mandatory = pUdfDefinitionTemp.Mandatory;
                ((KeyFieldDefinition)pUdfDefinition).Modifiable = pUdfDefinitionTemp.Modifiable;
                ((KeyFieldDefinition)pUdfDefinition).FieldName = pUdfDefinitionTemp.FieldName;
                ((KeyFieldDefinition)pUdfDefinition).Tag = pUdfDefinitionTemp.Tag;
                // A null library field is mirrored as a null Field on the caller's definition. The
                // type branches below then create a fresh SOAP field of the matching type, so any
                // Field object the caller sent is discarded.
                if (pUdfDefinitionTemp.Field == null) ((KeyFieldDefinition)pUdfDefinition).Field = null;
                else if (pUdfDefinitionTemp.Field.GetType() == typeof(Valraria.Data.MxInteger))
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = new MxInteger();
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Value = ((Valraria.Data.MxInteger)pUdfDefinitionTemp.Field).Value;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).MaximumValue = ((Valraria.Data.MxInteger)pUdfDefinitionTemp.Field).MaximumValue;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).MinimumValue = ((Valraria.Data.MxInteger)pUdfDefinitionTemp.Field).MinimumValue;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Key = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Key;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).OptionListDefined = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListDefined;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).OptionListExclusive = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListExclusive;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Mandatory = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Mandatory;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).OptionListId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListId;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).ResourceId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).ResourceId;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Modifiable = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Modifiable;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).FieldLabel = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldLabel;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).FieldName = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldName;
                    ((MxInteger)((KeyFieldDefinition)pUdfDefinition).Field).Tag = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Tag;
                }
                else if (pUdfDefinitionTemp.Field.GetType() == typeof(Valraria.Data.MxString))
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = new MxString();
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)pUdfDefinitionTemp.Field).MustBeUserOrGroupKey;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).MustBeUserKey = ((Valraria.Data.MxString)pUdfDefinitionTemp.Field).MustBeUserKey;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).MaximumCharacters = ((Valraria.Data.MxString)pUdfDefinitionTemp.Field).MaximumCharacters;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).MinimumCharacters = ((Valraria.Data.MxString)pUdfDefinitionTemp.Field).MinimumCharacters;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Value = ((Valraria.Data.MxString)pUdfDefinitionTemp.Field).Value;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Key = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Key;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).OptionListDefined = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListDefined;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).OptionListExclusive = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListExclusive;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Mandatory = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Mandatory;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).OptionListId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListId;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).ResourceId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).ResourceId;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Modifiable = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Modifiable;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).FieldLabel = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldLabel;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).FieldName = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldName;
                    ((MxString)((KeyFieldDefinition)pUdfDefinition).Field).Tag = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Tag;
                }
                else if (pUdfDefinitionTemp.Field.GetType() == typeof(Valraria.Data.MxBoolean))
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = new MxBoolean();
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Value = ((Valraria.Data.MxBoolean)pUdfDefinitionTemp.Field).Value;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Key = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Key;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).OptionListDefined = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListDefined;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).OptionListExclusive = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListExclusive;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Mandatory = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Mandatory;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).OptionListId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListId;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).ResourceId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).ResourceId;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Modifiable = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Modifiable;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).FieldLabel = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldLabel;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).FieldName = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldName;
                    ((MxBoolean)((KeyFieldDefinition)pUdfDefinition).Field).Tag = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Tag;
                }
                else if (pUdfDefinitionTemp.Field.GetType() == typeof(Valraria.Data.MxDouble))
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = new MxDouble();
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).DecimalPlaces = ((Valraria.Data.MxDouble)pUdfDefinitionTemp.Field).DecimalPlaces;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).MaximumValue = ((Valraria.Data.MxDouble)pUdfDefinitionTemp.Field).MaximumValue;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).MinimumValue = ((Valraria.Data.MxDouble)pUdfDefinitionTemp.Field).MinimumValue;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Value = ((Valraria.Data.MxDouble)pUdfDefinitionTemp.Field).Value;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Key = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Key;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).OptionListDefined = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListDefined;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).OptionListExclusive = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListExclusive;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Mandatory = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Mandatory;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).OptionListId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListId;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).ResourceId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).ResourceId;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Modifiable = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Modifiable;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).FieldLabel = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldLabel;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).FieldName = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldName;
                    ((MxDouble)((KeyFieldDefinition)pUdfDefinition).Field).Tag = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Tag;
                }
                else if (pUdfDefinitionTemp.Field.GetType() == typeof(Valraria.Data.MxDateTime))
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = new MxDateTime();
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).NullPossible = ((Valraria.Data.MxDateTime)pUdfDefinitionTemp.Field).NullPossible;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).TimeValue = ((Valraria.Data.MxDateTime)pUdfDefinitionTemp.Field).TimeValue;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).DateValue = ((Valraria.Data.MxDateTime)pUdfDefinitionTemp.Field).DateValue;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Value = ((Valraria.Data.MxDateTime)pUdfDefinitionTemp.Field).Value;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Key = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Key;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).OptionListDefined = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListDefined;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).OptionListExclusive = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListExclusive;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Mandatory = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Mandatory;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).OptionListId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListId;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).ResourceId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).ResourceId;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Modifiable = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Modifiable;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).FieldLabel = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldLabel;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).FieldName = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldName;
                    ((MxDateTime)((KeyFieldDefinition)pUdfDefinition).Field).Tag = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Tag;
                }
                else if (pUdfDefinitionTemp.Field.GetType() == typeof(Valraria.Data.MxLong))
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = new MxLong();
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).MaximumValue = ((Valraria.Data.MxLong)pUdfDefinitionTemp.Field).MaximumValue;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).MinimumValue = ((Valraria.Data.MxLong)pUdfDefinitionTemp.Field).MinimumValue;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Value = ((Valraria.Data.MxLong)pUdfDefinitionTemp.Field).Value;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Key = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Key;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).OptionListDefined = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListDefined;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).OptionListExclusive = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListExclusive;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Mandatory = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Mandatory;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).OptionListId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListId;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).ResourceId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).ResourceId;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Modifiable = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Modifiable;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).FieldLabel = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldLabel;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).FieldName = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldName;
                    ((MxLong)((KeyFieldDefinition)pUdfDefinition).Field).Tag = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Tag;
                }
                else if (pUdfDefinitionTemp.Field.GetType() == typeof(Valraria.Data.MxTable))
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field = new MxTable();
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items = new Option[((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items.Count];
                    // Each option is rebuilt as a new Option, in the library's order.
                    // OwnerAddressBook and Key are read through the MxAbObject and MxObject base
                    // types.
                    for (int i = 0; i < ((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items.Count; ++i)
                    {
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[i] = new Option();
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[i].Tag = ((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items[i].Tag;
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[i].Default = ((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items[i].Default;
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[i].Inactive = ((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items[i].Inactive;
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[i].AlternateSortValue = ((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items[i].AlternateSortValue;
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[i].FieldValue = ((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items[i].FieldValue;
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[i].DisplayValue = ((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items[i].DisplayValue;
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[i].InternalOptionListId = ((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items[i].InternalOptionListId;
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[i].OptionListId = ((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items[i].OptionListId;
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[i].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items[i]).OwnerAddressBook;
                        ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Items[i].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items[i]).Key;
                    }
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Key = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Key;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).OptionListDefined = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListDefined;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).OptionListExclusive = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListExclusive;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Mandatory = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Mandatory;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).OptionListId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListId;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).ResourceId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).ResourceId;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Modifiable = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Modifiable;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).FieldLabel = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldLabel;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).FieldName = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldName;
                    ((MxTable)((KeyFieldDefinition)pUdfDefinition).Field).Tag = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Tag;
                }
                else
                {
                    ((KeyFieldDefinition)pUdfDefinition).Field.Key = pUdfDefinitionTemp.Field.Key;
                    ((KeyFieldDefinition)pUdfDefinition).Field.OptionListDefined = pUdfDefinitionTemp.Field.OptionListDefined;
                    ((KeyFieldDefinition)pUdfDefinition).Field.OptionListExclusive = pUdfDefinitionTemp.Field.OptionListExclusive;
                    ((KeyFieldDefinition)pUdfDefinition).Field.Mandatory = pUdfDefinitionTemp.Field.Mandatory;
                    ((KeyFieldDefinition)pUdfDefinition).Field.OptionListId = pUdfDefinitionTemp.Field.OptionListId;
                    ((KeyFieldDefinition)pUdfDefinition).Field.ResourceId = pUdfDefinitionTemp.Field.ResourceId;
                    ((KeyFieldDefinition)pUdfDefinition).Field.Modifiable = pUdfDefinitionTemp.Field.Modifiable;
                    ((KeyFieldDefinition)pUdfDefinition).Field.FieldLabel = pUdfDefinitionTemp.Field.FieldLabel;
                    ((KeyFieldDefinition)pUdfDefinition).Field.FieldName = pUdfDefinitionTemp.Field.FieldName;
                    ((KeyFieldDefinition)pUdfDefinition).Field.Tag = pUdfDefinitionTemp.Field.Tag;
                }
            }
            else
            {
                // Write-back for the plain-definition path. It copies the same set of members as
                // the key-field path, except KeyFieldSortValue.
                pUdfDefinition.CodeId = pUdfDefinitionTemp.CodeId;
                // The two AnnuallyRecurring flags are never sent in by this method. They flow only
                // from the library to the caller, so they show the library's settings for the
                // field as left after the read.
                pUdfDefinition.AnnuallyRecurringNoYear = pUdfDefinitionTemp.AnnuallyRecurringNoYear;
                // AnnuallyRecurringWithYear is copied separately from AnnuallyRecurringNoYear, and
                // the code does not relate the two members.
                pUdfDefinition.AnnuallyRecurringWithYear = pUdfDefinitionTemp.AnnuallyRecurringWithYear;
                // This is the definition-level MaximumCharacters. A string field's own
                // MaximumCharacters is copied separately in the MxString branch below, so the
                // caller can receive two values that the code does not compare.
                pUdfDefinition.MaximumCharacters = pUdfDefinitionTemp.MaximumCharacters;
                // Encrypted is output-only here. The caller's value was not sent in, and the
                // library's value replaces it.
                pUdfDefinition.Encrypted = pUdfDefinitionTemp.Encrypted;
                // AlternateSortValue is likewise output-only and overwrites whatever the caller
                // sent.
                pUdfDefinition.AlternateSortValue = pUdfDefinitionTemp.AlternateSortValue;
                // UserClass completes its round trip here: it was sent in before the read and now
                // receives the library's value.
                pUdfDefinition.UserClass = pUdfDefinitionTemp.UserClass;
                // UserInt is copied back last among this first group, completing its round trip
                // through the library.
                pUdfDefinition.UserInt = pUdfDefinitionTemp.UserInt;
                // The caller's Items array is replaced and sized to the library's count. A count
                // of 0 gives an empty array.
                pUdfDefinition.Items = new Option[pUdfDefinitionTemp.Items.Count];
                // The bound is Items.Count, read again on each pass, and the array was sized from
                // the same Count just above. For example, three library items give an array of
                // length 3 filled at indexes 0, 1 and 2.
                for (int i = 0; i < pUdfDefinitionTemp.Items.Count; ++i)
                {
                    // Each entry is a new Option, so no reference to a library object is handed
                    // back to the SOAP layer.
                    pUdfDefinition.Items[i] = new Option();
                    // Tag on each option is copied from the library item at the same index, so the
                    // caller's options keep the library's order.
                    pUdfDefinition.Items[i].Tag = pUdfDefinitionTemp.Items[i].Tag;
                    // Default marks the option the library reports as the default. More than one,
                    // or none, can come through, because the loop copies every item's flag without
                    // checking.
                    pUdfDefinition.Items[i].Default = pUdfDefinitionTemp.Items[i].Default;
                    // Inactive options are copied like the others. The loop does no filtering, so
                    // the caller sees inactive entries too.
                    pUdfDefinition.Items[i].Inactive = pUdfDefinitionTemp.Items[i].Inactive;
                    // AlternateSortValue is copied per option. The loop does not sort, so the
                    // array order is the library's order.
                    pUdfDefinition.Items[i].AlternateSortValue = pUdfDefinitionTemp.Items[i].AlternateSortValue;
                    // FieldValue and DisplayValue are carried as separate members. The code copies
                    // both and does not derive one from the other.
                    pUdfDefinition.Items[i].FieldValue = pUdfDefinitionTemp.Items[i].FieldValue;
                    // DisplayValue is taken from the library item as it stands.
                    pUdfDefinition.Items[i].DisplayValue = pUdfDefinitionTemp.Items[i].DisplayValue;
                    // InternalOptionListId and OptionListId are both passed through per option,
                    // and the code copies each independently.
                    pUdfDefinition.Items[i].InternalOptionListId = pUdfDefinitionTemp.Items[i].InternalOptionListId;
                    // OptionListId for each option is copied from the library item unchanged.
                    pUdfDefinition.Items[i].OptionListId = pUdfDefinitionTemp.Items[i].OptionListId;
                    // OwnerAddressBook is read through the library item cast to MxAbObject. The
                    // cast relies on each item deriving from that type, which the library's item
                    // types must satisfy.
                    pUdfDefinition.Items[i].OwnerAddressBook = ((Valraria.Data.MxAbObject)pUdfDefinitionTemp.Items[i]).OwnerAddressBook;
                    // Key is read through the MxObject base type, the same way as in the key-field
                    // path and the table loops.
                    pUdfDefinition.Items[i].Key = ((Valraria.Data.MxObject)pUdfDefinitionTemp.Items[i]).Key;
                }
                // These scalar members are overwritten unconditionally with the library's values
                // after the read, including Inactive, Mandatory and Tag that the caller sent in.
                pUdfDefinition.TypeId = pUdfDefinitionTemp.TypeId;
                // DataType, which the caller sent in, is replaced by the library's value, so a
                // caller-side DataType that differed from the library's is not kept.
                pUdfDefinition.DataType = pUdfDefinitionTemp.DataType;
                // Owner is output-only and comes from the library definition.
                pUdfDefinition.Owner = pUdfDefinitionTemp.Owner;
                // The definition Key is replaced by the library's Key after the read, overwriting
                // what the caller sent.
                pUdfDefinition.Key = pUdfDefinitionTemp.Key;
                // Folder is output-only and comes from the library definition.
                pUdfDefinition.Folder = pUdfDefinitionTemp.Folder;
                // FormulaStyle, YesNoStyle and SingleSelect are output-only style flags. Each is
                // copied from the library independently.
                pUdfDefinition.FormulaStyle = pUdfDefinitionTemp.FormulaStyle;
                // YesNoStyle is copied from the library and overwrites the caller's value.
                pUdfDefinition.YesNoStyle = pUdfDefinitionTemp.YesNoStyle;
                // SingleSelect is copied from the library and overwrites the caller's value.
                pUdfDefinition.SingleSelect = pUdfDefinitionTemp.SingleSelect;
                // Inactive completes its round trip, and the library's value replaces the one the
                // caller sent.
                pUdfDefinition.Inactive = pUdfDefinitionTemp.Inactive;
                // InInactiveFolder also completes its round trip from the library's side.
                pUdfDefinition.InInactiveFolder = pUdfDefinitionTemp.InInactiveFolder;
                // The definition-level Mandatory flag comes back from the library. The field-level
                // Mandatory flag is handled in the field branches below.
                pUdfDefinition.Mandatory = pUdfDefinitionTemp.Mandatory;
                // This is the definition's Modifiable flag. The input mapping tested the Field's
                // Modifiable flag, not this one, and the field-level flag is copied back
                // separately below.
                pUdfDefinition.Modifiable = pUdfDefinitionTemp.Modifiable;
                // FieldName is output-only at the definition level, set from the library
                // definition.
                pUdfDefinition.FieldName = pUdfDefinitionTemp.FieldName;
                // Tag finishes the scalar write-back, so the caller's definition Tag now equals
                // the library definition's Tag.
                pUdfDefinition.Tag = pUdfDefinitionTemp.Tag;
                // A null library field gives a null caller field. Any listed type below replaces
                // the caller's Field with a new object of the matching SOAP type.
                if (pUdfDefinitionTemp.Field == null) pUdfDefinition.Field = null;
                else if (pUdfDefinitionTemp.Field.GetType() == typeof(Valraria.Data.MxInteger))
                {
                    // The Value, MaximumValue and MinimumValue limits are copied, plus the common
                    // MxField members.
                    pUdfDefinition.Field = new MxInteger();
                    ((MxInteger)pUdfDefinition.Field).Value = ((Valraria.Data.MxInteger)pUdfDefinitionTemp.Field).Value;
                    ((MxInteger)pUdfDefinition.Field).MaximumValue = ((Valraria.Data.MxInteger)pUdfDefinitionTemp.Field).MaximumValue;
                    ((MxInteger)pUdfDefinition.Field).MinimumValue = ((Valraria.Data.MxInteger)pUdfDefinitionTemp.Field).MinimumValue;
                    ((MxInteger)pUdfDefinition.Field).Key = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Key;
                    ((MxInteger)pUdfDefinition.Field).OptionListDefined = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListDefined;
                    ((MxInteger)pUdfDefinition.Field).OptionListExclusive = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListExclusive;
                    ((MxInteger)pUdfDefinition.Field).Mandatory = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Mandatory;
                    ((MxInteger)pUdfDefinition.Field).OptionListId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListId;
                    ((MxInteger)pUdfDefinition.Field).ResourceId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).ResourceId;
                    ((MxInteger)pUdfDefinition.Field).Modifiable = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Modifiable;
                    ((MxInteger)pUdfDefinition.Field).FieldLabel = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldLabel;
                    ((MxInteger)pUdfDefinition.Field).FieldName = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldName;
                    ((MxInteger)pUdfDefinition.Field).Tag = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Tag;
                }
                else if (pUdfDefinitionTemp.Field.GetType() == typeof(Valraria.Data.MxString))
                {
                    // The key constraints, the character limits and Value are copied, plus the
                    // common MxField members.
                    pUdfDefinition.Field = new MxString();
                    ((MxString)pUdfDefinition.Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)pUdfDefinitionTemp.Field).MustBeUserOrGroupKey;
                    ((MxString)pUdfDefinition.Field).MustBeUserKey = ((Valraria.Data.MxString)pUdfDefinitionTemp.Field).MustBeUserKey;
                    ((MxString)pUdfDefinition.Field).MaximumCharacters = ((Valraria.Data.MxString)pUdfDefinitionTemp.Field).MaximumCharacters;
                    ((MxString)pUdfDefinition.Field).MinimumCharacters = ((Valraria.Data.MxString)pUdfDefinitionTemp.Field).MinimumCharacters;
                    ((MxString)pUdfDefinition.Field).Value = ((Valraria.Data.MxString)pUdfDefinitionTemp.Field).Value;
                    ((MxString)pUdfDefinition.Field).Key = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Key;
                    ((MxString)pUdfDefinition.Field).OptionListDefined = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListDefined;
                    ((MxString)pUdfDefinition.Field).OptionListExclusive = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListExclusive;
                    ((MxString)pUdfDefinition.Field).Mandatory = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Mandatory;
                    ((MxString)pUdfDefinition.Field).OptionListId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListId;
                    ((MxString)pUdfDefinition.Field).ResourceId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).ResourceId;
                    ((MxString)pUdfDefinition.Field).Modifiable = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Modifiable;
                    ((MxString)pUdfDefinition.Field).FieldLabel = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldLabel;
                    ((MxString)pUdfDefinition.Field).FieldName = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldName;
                    ((MxString)pUdfDefinition.Field).Tag = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Tag;
                }
                else if (pUdfDefinitionTemp.Field.GetType() == typeof(Valraria.Data.MxBoolean))
                {
                    // Only Value is type-specific for booleans. The rest are the common MxField
                    // members.
                    pUdfDefinition.Field = new MxBoolean();
                    ((MxBoolean)pUdfDefinition.Field).Value = ((Valraria.Data.MxBoolean)pUdfDefinitionTemp.Field).Value;
                    ((MxBoolean)pUdfDefinition.Field).Key = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Key;
                    ((MxBoolean)pUdfDefinition.Field).OptionListDefined = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListDefined;
                    ((MxBoolean)pUdfDefinition.Field).OptionListExclusive = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListExclusive;
                    ((MxBoolean)pUdfDefinition.Field).Mandatory = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Mandatory;
                    ((MxBoolean)pUdfDefinition.Field).OptionListId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListId;
                    ((MxBoolean)pUdfDefinition.Field).ResourceId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).ResourceId;
                    ((MxBoolean)pUdfDefinition.Field).Modifiable = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Modifiable;
                    ((MxBoolean)pUdfDefinition.Field).FieldLabel = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldLabel;
                    ((MxBoolean)pUdfDefinition.Field).FieldName = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldName;
                    ((MxBoolean)pUdfDefinition.Field).Tag = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Tag;
                }
                else if (pUdfDefinitionTemp.Field.GetType() == typeof(Valraria.Data.MxDouble))
                {
                    // DecimalPlaces and the value range are copied along with Value.
                    pUdfDefinition.Field = new MxDouble();
                    ((MxDouble)pUdfDefinition.Field).DecimalPlaces = ((Valraria.Data.MxDouble)pUdfDefinitionTemp.Field).DecimalPlaces;
                    ((MxDouble)pUdfDefinition.Field).MaximumValue = ((Valraria.Data.MxDouble)pUdfDefinitionTemp.Field).MaximumValue;
                    ((MxDouble)pUdfDefinition.Field).MinimumValue = ((Valraria.Data.MxDouble)pUdfDefinitionTemp.Field).MinimumValue;
                    ((MxDouble)pUdfDefinition.Field).Value = ((Valraria.Data.MxDouble)pUdfDefinitionTemp.Field).Value;
                    ((MxDouble)pUdfDefinition.Field).Key = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Key;
                    ((MxDouble)pUdfDefinition.Field).OptionListDefined = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListDefined;
                    ((MxDouble)pUdfDefinition.Field).OptionListExclusive = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListExclusive;
                    ((MxDouble)pUdfDefinition.Field).Mandatory = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Mandatory;
                    ((MxDouble)pUdfDefinition.Field).OptionListId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListId;
                    ((MxDouble)pUdfDefinition.Field).ResourceId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).ResourceId;
                    ((MxDouble)pUdfDefinition.Field).Modifiable = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Modifiable;
                    ((MxDouble)pUdfDefinition.Field).FieldLabel = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldLabel;
                    ((MxDouble)pUdfDefinition.Field).FieldName = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldName;
                    ((MxDouble)pUdfDefinition.Field).Tag = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Tag;
                }
                else if (pUdfDefinitionTemp.Field.GetType() == typeof(Valraria.Data.MxDateTime))
                {
                    // The patterns come from static members of the library MxDateTime type, not
                    // from the field instance. Every returned date field carries the same pattern
                    // strings.
                    pUdfDefinition.Field = new MxDateTime();
                    ((MxDateTime)pUdfDefinition.Field).NullPossible = ((Valraria.Data.MxDateTime)pUdfDefinitionTemp.Field).NullPossible;
                    ((MxDateTime)pUdfDefinition.Field).TimeValue = ((Valraria.Data.MxDateTime)pUdfDefinitionTemp.Field).TimeValue;
                    ((MxDateTime)pUdfDefinition.Field).DateValue = ((Valraria.Data.MxDateTime)pUdfDefinitionTemp.Field).DateValue;
                    ((MxDateTime)pUdfDefinition.Field).Value = ((Valraria.Data.MxDateTime)pUdfDefinitionTemp.Field).Value;
                    ((MxDateTime)pUdfDefinition.Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    ((MxDateTime)pUdfDefinition.Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    ((MxDateTime)pUdfDefinition.Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ((MxDateTime)pUdfDefinition.Field).Key = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Key;
                    ((MxDateTime)pUdfDefinition.Field).OptionListDefined = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListDefined;
                    ((MxDateTime)pUdfDefinition.Field).OptionListExclusive = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListExclusive;
                    ((MxDateTime)pUdfDefinition.Field).Mandatory = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Mandatory;
                    ((MxDateTime)pUdfDefinition.Field).OptionListId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListId;
                    ((MxDateTime)pUdfDefinition.Field).ResourceId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).ResourceId;
                    ((MxDateTime)pUdfDefinition.Field).Modifiable = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Modifiable;
                    ((MxDateTime)pUdfDefinition.Field).FieldLabel = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldLabel;
                    ((MxDateTime)pUdfDefinition.Field).FieldName = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldName;
                    ((MxDateTime)pUdfDefinition.Field).Tag = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Tag;
                }
                else if (pUdfDefinitionTemp.Field.GetType() == typeof(Valraria.Data.MxLong))
                {
                    // The value range and Value are copied, plus the common MxField members.
                    pUdfDefinition.Field = new MxLong();
                    ((MxLong)pUdfDefinition.Field).MaximumValue = ((Valraria.Data.MxLong)pUdfDefinitionTemp.Field).MaximumValue;
                    ((MxLong)pUdfDefinition.Field).MinimumValue = ((Valraria.Data.MxLong)pUdfDefinitionTemp.Field).MinimumValue;
                    ((MxLong)pUdfDefinition.Field).Value = ((Valraria.Data.MxLong)pUdfDefinitionTemp.Field).Value;
                    ((MxLong)pUdfDefinition.Field).Key = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Key;
                    ((MxLong)pUdfDefinition.Field).OptionListDefined = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListDefined;
                    ((MxLong)pUdfDefinition.Field).OptionListExclusive = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListExclusive;
                    ((MxLong)pUdfDefinition.Field).Mandatory = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Mandatory;
                    ((MxLong)pUdfDefinition.Field).OptionListId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListId;
                    ((MxLong)pUdfDefinition.Field).ResourceId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).ResourceId;
                    ((MxLong)pUdfDefinition.Field).Modifiable = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Modifiable;
                    ((MxLong)pUdfDefinition.Field).FieldLabel = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldLabel;
                    ((MxLong)pUdfDefinition.Field).FieldName = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldName;
                    ((MxLong)pUdfDefinition.Field).Tag = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Tag;
                }
                else if (pUdfDefinitionTemp.Field.GetType() == typeof(Valraria.Data.MxTable))
                {
                    // The Items array is sized to the library's count and rebuilt option by
                    // option, as for the definition's own Items.
                    pUdfDefinition.Field = new MxTable();
                    ((MxTable)pUdfDefinition.Field).Items = new Option[((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items.Count];
                    // The loop runs for exactly Items.Count options, in library order.
                    for (int i = 0; i < ((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items.Count; ++i)
                    {
                        ((MxTable)pUdfDefinition.Field).Items[i] = new Option();
                        ((MxTable)pUdfDefinition.Field).Items[i].Tag = ((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items[i].Tag;
                        ((MxTable)pUdfDefinition.Field).Items[i].Default = ((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items[i].Default;
                        ((MxTable)pUdfDefinition.Field).Items[i].Inactive = ((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items[i].Inactive;
                        ((MxTable)pUdfDefinition.Field).Items[i].AlternateSortValue = ((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items[i].AlternateSortValue;
                        ((MxTable)pUdfDefinition.Field).Items[i].FieldValue = ((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items[i].FieldValue;
                        ((MxTable)pUdfDefinition.Field).Items[i].DisplayValue = ((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items[i].DisplayValue;
                        ((MxTable)pUdfDefinition.Field).Items[i].InternalOptionListId = ((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items[i].InternalOptionListId;
                        ((MxTable)pUdfDefinition.Field).Items[i].OptionListId = ((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items[i].OptionListId;
                        ((MxTable)pUdfDefinition.Field).Items[i].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items[i]).OwnerAddressBook;
                        ((MxTable)pUdfDefinition.Field).Items[i].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)pUdfDefinitionTemp.Field).Items[i]).Key;
                    }
                    ((MxTable)pUdfDefinition.Field).Key = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Key;
                    ((MxTable)pUdfDefinition.Field).OptionListDefined = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListDefined;
                    ((MxTable)pUdfDefinition.Field).OptionListExclusive = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListExclusive;
                    ((MxTable)pUdfDefinition.Field).Mandatory = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Mandatory;
                    ((MxTable)pUdfDefinition.Field).OptionListId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).OptionListId;
                    ((MxTable)pUdfDefinition.Field).ResourceId = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).ResourceId;
                    ((MxTable)pUdfDefinition.Field).Modifiable = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Modifiable;
                    ((MxTable)pUdfDefinition.Field).FieldLabel = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldLabel;
                    ((MxTable)pUdfDefinition.Field).FieldName = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).FieldName;
                    ((MxTable)pUdfDefinition.Field).Tag = ((Valraria.Data.MxField)pUdfDefinitionTemp.Field).Tag;
                }
                else
                {
                    // An unlisted field type is not replaced. The caller's existing Field object
                    // keeps its own runtime type and only has the common MxField members
                    // overwritten.
                    pUdfDefinition.Field.Key = pUdfDefinitionTemp.Field.Key;
                    // OptionListDefined and OptionListExclusive are copied as two separate flags,
                    // and the code does not check them against each other.
                    pUdfDefinition.Field.OptionListDefined = pUdfDefinitionTemp.Field.OptionListDefined;
                    // OptionListExclusive is copied from the library field onto the caller's
                    // existing field object.
                    pUdfDefinition.Field.OptionListExclusive = pUdfDefinitionTemp.Field.OptionListExclusive;
                    // Field-level Mandatory comes from the library field, separately from the
                    // definition-level Mandatory written above.
                    pUdfDefinition.Field.Mandatory = pUdfDefinitionTemp.Field.Mandatory;
                    // OptionListId is copied onto the caller's field with no cast, because it is a
                    // member of the common MxField type.
                    pUdfDefinition.Field.OptionListId = pUdfDefinitionTemp.Field.OptionListId;
                    // ResourceId is copied through the base type in the same way.
                    pUdfDefinition.Field.ResourceId = pUdfDefinitionTemp.Field.ResourceId;
                    // The field-level Modifiable written here is the flag that the next call's
                    // input mapping tests before it sends a value.
                    pUdfDefinition.Field.Modifiable = pUdfDefinitionTemp.Field.Modifiable;
                    // FieldLabel comes from the library as produced with PopulateFieldLabels
                    // switched off for this access.
                    pUdfDefinition.Field.FieldLabel = pUdfDefinitionTemp.Field.FieldLabel;
                    // FieldName is copied from the library field through the base type.
                    pUdfDefinition.Field.FieldName = pUdfDefinitionTemp.Field.FieldName;
                    // Tag is the last common member, which finishes the partial update of the
                    // caller's own field object.
                    pUdfDefinition.Field.Tag = pUdfDefinitionTemp.Field.Tag;
                }
            }

            // Exact-type dispatch on the value the library returned. Each listed type produces a
            // new SOAP object of the same-named type.
            if (oReturnValue.GetType() == typeof(Valraria.Data.MxInteger))
            {
                // The returned value carries its range limits as well as Value.
                ReturnValue = new MxInteger();
                ((MxInteger)ReturnValue).Value = ((Valraria.Data.MxInteger)oReturnValue).Value;
                ((MxInteger)ReturnValue).MaximumValue = ((Valraria.Data.MxInteger)oReturnValue).MaximumValue;
                ((MxInteger)ReturnValue).MinimumValue = ((Valraria.Data.MxInteger)oReturnValue).MinimumValue;
                ((MxInteger)ReturnValue).Key = ((Valraria.Data.MxField)oReturnValue).Key;
                ((MxInteger)ReturnValue).OptionListDefined = ((Valraria.Data.MxField)oReturnValue).OptionListDefined;
                ((MxInteger)ReturnValue).OptionListExclusive = ((Valraria.Data.MxField)oReturnValue).OptionListExclusive;
                ((MxInteger)ReturnValue).Mandatory = ((Valraria.Data.MxField)oReturnValue).Mandatory;
                ((MxInteger)ReturnValue).OptionListId = ((Valraria.Data.MxField)oReturnValue).OptionListId;
                ((MxInteger)ReturnValue).ResourceId = ((Valraria.Data.MxField)oReturnValue).ResourceId;
                ((MxInteger)ReturnValue).Modifiable = ((Valraria.Data.MxField)oReturnValue).Modifiable;
                ((MxInteger)ReturnValue).FieldLabel = ((Valraria.Data.MxField)oReturnValue).FieldLabel;
                ((MxInteger)ReturnValue).FieldName = ((Valraria.Data.MxField)oReturnValue).FieldName;
                ((MxInteger)ReturnValue).Tag = ((Valraria.Data.MxField)oReturnValue).Tag;
            }
            else if (oReturnValue.GetType() == typeof(Valraria.Data.MxString))
            {
                // The returned string keeps its character limits and user or group key constraints
                // alongside Value.
                ReturnValue = new MxString();
                ((MxString)ReturnValue).MustBeUserOrGroupKey = ((Valraria.Data.MxString)oReturnValue).MustBeUserOrGroupKey;
                ((MxString)ReturnValue).MustBeUserKey = ((Valraria.Data.MxString)oReturnValue).MustBeUserKey;
                ((MxString)ReturnValue).MaximumCharacters = ((Valraria.Data.MxString)oReturnValue).MaximumCharacters;
                ((MxString)ReturnValue).MinimumCharacters = ((Valraria.Data.MxString)oReturnValue).MinimumCharacters;
                ((MxString)ReturnValue).Value = ((Valraria.Data.MxString)oReturnValue).Value;
                ((MxString)ReturnValue).Key = ((Valraria.Data.MxField)oReturnValue).Key;
                ((MxString)ReturnValue).OptionListDefined = ((Valraria.Data.MxField)oReturnValue).OptionListDefined;
                ((MxString)ReturnValue).OptionListExclusive = ((Valraria.Data.MxField)oReturnValue).OptionListExclusive;
                ((MxString)ReturnValue).Mandatory = ((Valraria.Data.MxField)oReturnValue).Mandatory;
                ((MxString)ReturnValue).OptionListId = ((Valraria.Data.MxField)oReturnValue).OptionListId;
                ((MxString)ReturnValue).ResourceId = ((Valraria.Data.MxField)oReturnValue).ResourceId;
                ((MxString)ReturnValue).Modifiable = ((Valraria.Data.MxField)oReturnValue).Modifiable;
                ((MxString)ReturnValue).FieldLabel = ((Valraria.Data.MxField)oReturnValue).FieldLabel;
                ((MxString)ReturnValue).FieldName = ((Valraria.Data.MxField)oReturnValue).FieldName;
                ((MxString)ReturnValue).Tag = ((Valraria.Data.MxField)oReturnValue).Tag;
            }
            else if (oReturnValue.GetType() == typeof(Valraria.Data.MxBoolean))
            {
                // Only Value is type-specific for booleans.
                ReturnValue = new MxBoolean();
                ((MxBoolean)ReturnValue).Value = ((Valraria.Data.MxBoolean)oReturnValue).Value;
                ((MxBoolean)ReturnValue).Key = ((Valraria.Data.MxField)oReturnValue).Key;
                ((MxBoolean)ReturnValue).OptionListDefined = ((Valraria.Data.MxField)oReturnValue).OptionListDefined;
                ((MxBoolean)ReturnValue).OptionListExclusive = ((Valraria.Data.MxField)oReturnValue).OptionListExclusive;
                ((MxBoolean)ReturnValue).Mandatory = ((Valraria.Data.MxField)oReturnValue).Mandatory;
                ((MxBoolean)ReturnValue).OptionListId = ((Valraria.Data.MxField)oReturnValue).OptionListId;
                ((MxBoolean)ReturnValue).ResourceId = ((Valraria.Data.MxField)oReturnValue).ResourceId;
                ((MxBoolean)ReturnValue).Modifiable = ((Valraria.Data.MxField)oReturnValue).Modifiable;
                ((MxBoolean)ReturnValue).FieldLabel = ((Valraria.Data.MxField)oReturnValue).FieldLabel;
                ((MxBoolean)ReturnValue).FieldName = ((Valraria.Data.MxField)oReturnValue).FieldName;
                ((MxBoolean)ReturnValue).Tag = ((Valraria.Data.MxField)oReturnValue).Tag;
            }
            else if (oReturnValue.GetType() == typeof(Valraria.Data.MxDouble))
            {
                // DecimalPlaces travels with the value, so the caller can format it the same way
                // the library describes.
                ReturnValue = new MxDouble();
                ((MxDouble)ReturnValue).DecimalPlaces = ((Valraria.Data.MxDouble)oReturnValue).DecimalPlaces;
                ((MxDouble)ReturnValue).MaximumValue = ((Valraria.Data.MxDouble)oReturnValue).MaximumValue;
                ((MxDouble)ReturnValue).MinimumValue = ((Valraria.Data.MxDouble)oReturnValue).MinimumValue;
                ((MxDouble)ReturnValue).Value = ((Valraria.Data.MxDouble)oReturnValue).Value;
                ((MxDouble)ReturnValue).Key = ((Valraria.Data.MxField)oReturnValue).Key;
                ((MxDouble)ReturnValue).OptionListDefined = ((Valraria.Data.MxField)oReturnValue).OptionListDefined;
                ((MxDouble)ReturnValue).OptionListExclusive = ((Valraria.Data.MxField)oReturnValue).OptionListExclusive;
                ((MxDouble)ReturnValue).Mandatory = ((Valraria.Data.MxField)oReturnValue).Mandatory;
                ((MxDouble)ReturnValue).OptionListId = ((Valraria.Data.MxField)oReturnValue).OptionListId;
                ((MxDouble)ReturnValue).ResourceId = ((Valraria.Data.MxField)oReturnValue).ResourceId;
                ((MxDouble)ReturnValue).Modifiable = ((Valraria.Data.MxField)oReturnValue).Modifiable;
                ((MxDouble)ReturnValue).FieldLabel = ((Valraria.Data.MxField)oReturnValue).FieldLabel;
                ((MxDouble)ReturnValue).FieldName = ((Valraria.Data.MxField)oReturnValue).FieldName;
                ((MxDouble)ReturnValue).Tag = ((Valraria.Data.MxField)oReturnValue).Tag;
            }
            else if (oReturnValue.GetType() == typeof(Valraria.Data.MxDateTime))
            {
                // The pattern strings come from static library members, the same for every
                // returned date field.
                ReturnValue = new MxDateTime();
                ((MxDateTime)ReturnValue).NullPossible = ((Valraria.Data.MxDateTime)oReturnValue).NullPossible;
                ((MxDateTime)ReturnValue).TimeValue = ((Valraria.Data.MxDateTime)oReturnValue).TimeValue;
                ((MxDateTime)ReturnValue).DateValue = ((Valraria.Data.MxDateTime)oReturnValue).DateValue;
                ((MxDateTime)ReturnValue).Value = ((Valraria.Data.MxDateTime)oReturnValue).Value;
                ((MxDateTime)ReturnValue).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ((MxDateTime)ReturnValue).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ((MxDateTime)ReturnValue).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ((MxDateTime)ReturnValue).Key = ((Valraria.Data.MxField)oReturnValue).Key;
                ((MxDateTime)ReturnValue).OptionListDefined = ((Valraria.Data.MxField)oReturnValue).OptionListDefined;
                ((MxDateTime)ReturnValue).OptionListExclusive = ((Valraria.Data.MxField)oReturnValue).OptionListExclusive;
                ((MxDateTime)ReturnValue).Mandatory = ((Valraria.Data.MxField)oReturnValue).Mandatory;
                ((MxDateTime)ReturnValue).OptionListId = ((Valraria.Data.MxField)oReturnValue).OptionListId;
                ((MxDateTime)ReturnValue).ResourceId = ((Valraria.Data.MxField)oReturnValue).ResourceId;
                ((MxDateTime)ReturnValue).Modifiable = ((Valraria.Data.MxField)oReturnValue).Modifiable;
                ((MxDateTime)ReturnValue).FieldLabel = ((Valraria.Data.MxField)oReturnValue).FieldLabel;
                ((MxDateTime)ReturnValue).FieldName = ((Valraria.Data.MxField)oReturnValue).FieldName;
                ((MxDateTime)ReturnValue).Tag = ((Valraria.Data.MxField)oReturnValue).Tag;
            }
            else if (oReturnValue.GetType() == typeof(Valraria.Data.MxLong))
            {
                // The value range is copied along with Value.
                ReturnValue = new MxLong();
                ((MxLong)ReturnValue).MaximumValue = ((Valraria.Data.MxLong)oReturnValue).MaximumValue;
                ((MxLong)ReturnValue).MinimumValue = ((Valraria.Data.MxLong)oReturnValue).MinimumValue;
                ((MxLong)ReturnValue).Value = ((Valraria.Data.MxLong)oReturnValue).Value;
                ((MxLong)ReturnValue).Key = ((Valraria.Data.MxField)oReturnValue).Key;
                ((MxLong)ReturnValue).OptionListDefined = ((Valraria.Data.MxField)oReturnValue).OptionListDefined;
                ((MxLong)ReturnValue).OptionListExclusive = ((Valraria.Data.MxField)oReturnValue).OptionListExclusive;
                ((MxLong)ReturnValue).Mandatory = ((Valraria.Data.MxField)oReturnValue).Mandatory;
                ((MxLong)ReturnValue).OptionListId = ((Valraria.Data.MxField)oReturnValue).OptionListId;
                ((MxLong)ReturnValue).ResourceId = ((Valraria.Data.MxField)oReturnValue).ResourceId;
                ((MxLong)ReturnValue).Modifiable = ((Valraria.Data.MxField)oReturnValue).Modifiable;
                ((MxLong)ReturnValue).FieldLabel = ((Valraria.Data.MxField)oReturnValue).FieldLabel;
                ((MxLong)ReturnValue).FieldName = ((Valraria.Data.MxField)oReturnValue).FieldName;
                ((MxLong)ReturnValue).Tag = ((Valraria.Data.MxField)oReturnValue).Tag;
            }
            else if (oReturnValue.GetType() == typeof(Valraria.Data.MxTable))
            {
                // The option list is rebuilt in full, sized to the library's Items.Count.
                ReturnValue = new MxTable();
                ((MxTable)ReturnValue).Items = new Option[((Valraria.Data.MxTable)oReturnValue).Items.Count];
                // One new Option per library item, in the same order.
                for (int i = 0; i < ((Valraria.Data.MxTable)oReturnValue).Items.Count; ++i)
                {
                    ((MxTable)ReturnValue).Items[i] = new Option();
                    ((MxTable)ReturnValue).Items[i].Tag = ((Valraria.Data.MxTable)oReturnValue).Items[i].Tag;
                    ((MxTable)ReturnValue).Items[i].Default = ((Valraria.Data.MxTable)oReturnValue).Items[i].Default;
                    ((MxTable)ReturnValue).Items[i].Inactive = ((Valraria.Data.MxTable)oReturnValue).Items[i].Inactive;
                    ((MxTable)ReturnValue).Items[i].AlternateSortValue = ((Valraria.Data.MxTable)oReturnValue).Items[i].AlternateSortValue;
                    ((MxTable)ReturnValue).Items[i].FieldValue = ((Valraria.Data.MxTable)oReturnValue).Items[i].FieldValue;
                    ((MxTable)ReturnValue).Items[i].DisplayValue = ((Valraria.Data.MxTable)oReturnValue).Items[i].DisplayValue;
                    ((MxTable)ReturnValue).Items[i].InternalOptionListId = ((Valraria.Data.MxTable)oReturnValue).Items[i].InternalOptionListId;
                    ((MxTable)ReturnValue).Items[i].OptionListId = ((Valraria.Data.MxTable)oReturnValue).Items[i].OptionListId;
                    ((MxTable)ReturnValue).Items[i].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.MxTable)oReturnValue).Items[i]).OwnerAddressBook;
                    ((MxTable)ReturnValue).Items[i].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)oReturnValue).Items[i]).Key;
                }
                ((MxTable)ReturnValue).Key = ((Valraria.Data.MxField)oReturnValue).Key;
                ((MxTable)ReturnValue).OptionListDefined = ((Valraria.Data.MxField)oReturnValue).OptionListDefined;
                ((MxTable)ReturnValue).OptionListExclusive = ((Valraria.Data.MxField)oReturnValue).OptionListExclusive;
                ((MxTable)ReturnValue).Mandatory = ((Valraria.Data.MxField)oReturnValue).Mandatory;
                ((MxTable)ReturnValue).OptionListId = ((Valraria.Data.MxField)oReturnValue).OptionListId;
                ((MxTable)ReturnValue).ResourceId = ((Valraria.Data.MxField)oReturnValue).ResourceId;
                ((MxTable)ReturnValue).Modifiable = ((Valraria.Data.MxField)oReturnValue).Modifiable;
                ((MxTable)ReturnValue).FieldLabel = ((Valraria.Data.MxField)oReturnValue).FieldLabel;
                ((MxTable)ReturnValue).FieldName = ((Valraria.Data.MxField)oReturnValue).FieldName;
                ((MxTable)ReturnValue).Tag = ((Valraria.Data.MxField)oReturnValue).Tag;
            }
            else
            {
                // For an unlisted runtime type, a base MxField is returned. It carries only the
                // common members, with no type-specific value.
                ReturnValue = new MxField();
                // ReturnValue is replaced, not updated, on every path. Whatever object the caller
                // passed in through the ref parameter is discarded on success.
                ReturnValue.Key = oReturnValue.Key;
                // OptionListDefined and OptionListExclusive are taken from the library value as
                // two independent flags.
                ReturnValue.OptionListDefined = oReturnValue.OptionListDefined;
                // OptionListExclusive is copied from the library's returned field.
                ReturnValue.OptionListExclusive = oReturnValue.OptionListExclusive;
                // Mandatory here belongs to the returned field, not to the definition.
                ReturnValue.Mandatory = oReturnValue.Mandatory;
                // OptionListId is a common field member, so it survives even on this fallback
                // path.
                ReturnValue.OptionListId = oReturnValue.OptionListId;
                // ResourceId is copied through the base type.
                ReturnValue.ResourceId = oReturnValue.ResourceId;
                // Modifiable on the returned value is taken from the library's returned field.
                ReturnValue.Modifiable = oReturnValue.Modifiable;
                // FieldLabel is whatever the library produced with PopulateFieldLabels set to
                // false.
                ReturnValue.FieldLabel = oReturnValue.FieldLabel;
                // FieldName is copied unchanged from the library's returned field.
                ReturnValue.FieldName = oReturnValue.FieldName;
                // Tag is the last common member copied onto the fallback MxField.
                ReturnValue.Tag = oReturnValue.Tag;
            }
        }
        catch (Valraria.Data.MxException ex) {
            // Only MxException is caught here. Any other exception leaves the method and reaches
            // the caller as a SOAP fault, not as a false return.
            bSuccess = false;
            // ErrorDetail and ErrorMessage are passed through from the library exception as they
            // are.
            errMsg = new ErrorMessage();
            // Detail takes the library's ErrorDetail. Any writes already made to pUdfDefinition or
            // ReturnValue before the exception stay in place, because nothing here resets them.
            errMsg.Detail = ex.ErrorDetail;
            // Message takes the library's ErrorMessage text, and the method then falls through to
            // return false.
            errMsg.Message = ex.ErrorMessage;
        }
        // True unless an MxException was caught.
        return bSuccess;
    }
}
