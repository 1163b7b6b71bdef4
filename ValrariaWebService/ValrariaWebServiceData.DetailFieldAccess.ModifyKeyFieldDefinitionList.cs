/*
 * Updates one key-field definition list through the data layer and hands the stored result back to
 * the SOAP caller. The caller's KfDefList and AssignedUdfList are first copied into new
 * Valraria.Data objects. A single ModifyKeyFieldDefinitionList call is then made on a
 * DetailFieldAccess created from the login string, and the caller's ref objects are overwritten
 * with whatever that call left behind. Names with the Valraria.Data prefix are data-layer types,
 * and the unqualified names are the types in the signature that the caller exchanges. Values cross
 * between the two only by explicit property copies, in a fixed order: build, call once, copy back.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data;
using System.Xml.Serialization;

using Valraria.Data;

/// <summary>
/// Valraria Web Service - Data (DetailFieldAccess)
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Updates a key-field definition list in the address book, then writes the stored state back
	/// into the caller's objects. KfDefList and AssignedUdfList are both in and out. Returns true
	/// on success. When the data layer throws MxException, it returns false and fills errMsg. Any
	/// other exception type is not caught here and propagates to the ASMX runtime as a SOAP fault.
	/// </summary>
	[WebMethod]
	public bool DetailFieldAccessModifyKeyFieldDefinitionList(String sLoginString,ref KeyFieldDefinitionList KfDefList,int iEntryType,ref UdfDefinition[] AssignedUdfList, out ErrorMessage errMsg)
    {
        // The result starts as success, and only the MxException handler sets it to false.
        Boolean bReturn=true;
        // An out parameter must be assigned on every path that returns, so errMsg is cleared
        // before anything in the try block can throw. It stays null on a successful call and is
        // replaced by a new ErrorMessage only in the MxException handler. A caller can therefore
        // test either the Boolean result or errMsg for null and reach the same conclusion about
        // whether the data layer reported an error.
        errMsg = null;

        // The try block spans all three phases: building the request, the data-layer call and the
        // copy-back. An MxException thrown while the request objects are being built, for example
        // by CreateDetailFieldAccess or a data-layer setter, is reported in exactly the same way
        // as one thrown by the write itself. The caller cannot tell from errMsg alone which phase
        // failed.
        try
        {
            
            // The address book master comes from GetAddressBookMaster, which is declared elsewhere
            // in this partial class. Here it is used only to create the detail-field-access object
            // on the next line, and nothing else in this method touches it again.
            Valraria.Data.AddressBookMaster abmObject = GetAddressBookMaster();
            // The login string is passed to CreateDetailFieldAccess unchanged, and this method
            // does no checking of its own on it. The returned object is the one whose
            // ModifyKeyFieldDefinitionList call later performs the write. Its PopulateFieldLabels
            // setting has to be made before that call to have any bearing on what the call fills
            // in.
            Valraria.Data.DetailFieldAccess detailFieldAccessObject = abmObject.CreateDetailFieldAccess(sLoginString);
            // Field labels are not loaded, so FieldLabel values read back after the update come
            // from whatever the data layer fills in without label population.
            detailFieldAccessObject.PopulateFieldLabels = false;
            // The request list starts new and is filled field by field below. It has to exist, and
            // be keyed if a key was sent, before the Modifiable checks, because those checks read
            // the flags on this object and not the flags on the caller's KfDefList.
            Valraria.Data.KeyFieldDefinitionList mxKfDefList = new Valraria.Data.KeyFieldDefinitionList();

            // An empty or null key leaves the new list unkeyed. When a key is present, ResetKey
            // binds the object to that existing list before the Modifiable checks below are read.
            if ((KfDefList.Key != null) && (KfDefList.Key.Length > 0))
            {
                // The caller's key is used exactly as sent, without trimming or any other check. A
                // key made only of spaces has a length above zero, so it is still passed to
                // ResetKey.
                mxKfDefList.ResetKey(KfDefList.Key);
            }
            // Each key field is copied only when the data layer reports it as modifiable. A null
            // Value keeps the data-layer value, while Tag is always copied. The same pattern
            // repeats for each field below.
            if (mxKfDefList.Owner.Modifiable)
            {
                // Only the data-layer Modifiable flag gates this copy. The caller's own
                // KfDefList.Owner.Modifiable is never read on input; it is only overwritten during
                // the copy-back. Setting it on the client therefore has no effect on what is
                // written, and the same holds for the other six key fields.
                if (KfDefList.Owner.Value != null)
                {
                    // Example: with the data-layer flag true, a caller Value of "A1" replaces the
                    // data-layer value. A null Value skips this assignment and leaves the
                    // data-layer value as it was. A caller therefore has no way to set a key field
                    // to null through this method; null always means "leave unchanged".
                    mxKfDefList.Owner.Value = KfDefList.Owner.Value;
                }
                // Tag is sent whenever the field is modifiable, even when Value was null and
                // skipped. After the call, the data layer's Owner Tag is copied back into the
                // caller's object, so a Tag that went in here is what the caller reads back for
                // this field.
                mxKfDefList.Owner.Tag = KfDefList.Owner.Tag;
            }
            if (mxKfDefList.Name.Modifiable)
            {
                if (KfDefList.Name.Value != null)
                {
                    mxKfDefList.Name.Value = KfDefList.Name.Value;
                }
                mxKfDefList.Name.Tag = KfDefList.Name.Tag;
            }
            // Whether a changed Creator reaches the data layer depends only on the flag this line
            // reads. When the data layer reports Creator as not modifiable, the whole block is
            // skipped, so the caller's Creator value and its Tag are both dropped, and no error or
            // false result is produced for it.
            if (mxKfDefList.Creator.Modifiable)
            {
                if (KfDefList.Creator.Value != null)
                {
                    mxKfDefList.Creator.Value = KfDefList.Creator.Value;
                }
                mxKfDefList.Creator.Tag = KfDefList.Creator.Tag;
            }
            // When RequestedBy is not modifiable, nothing from the caller's RequestedBy is sent,
            // Tag included. The copy-back later replaces every RequestedBy property the caller
            // holds with the data layer's values, so the only sign that the input was dropped is
            // that the returned Value differs from the one sent.
            if (mxKfDefList.RequestedBy.Modifiable)
            {
                if (KfDefList.RequestedBy.Value != null)
                {
                    mxKfDefList.RequestedBy.Value = KfDefList.RequestedBy.Value;
                }
                mxKfDefList.RequestedBy.Tag = KfDefList.RequestedBy.Tag;
            }
            // Date key fields carry three value parts, TimeValue, DateValue and Value, instead of
            // the single Value of the string key fields. None of the string limits such as
            // MaximumCharacters are sent or read back for them.
            if (mxKfDefList.CreationDate.Modifiable)
            {
                // TimeValue, DateValue and Value are each applied separately and only when
                // non-null. When all three are set, Value is assigned last and can override the
                // two parts, depending on how the data layer combines them.
                if (KfDefList.CreationDate.TimeValue != null)
                {
                    // Example: a caller that sets only DateValue, leaving TimeValue and Value
                    // null, passes this check and the Value check without assigning anything. Only
                    // DateValue is assigned, and the data layer keeps its own time part and
                    // combined value.
                    mxKfDefList.CreationDate.TimeValue = KfDefList.CreationDate.TimeValue;
                }
                // DateValue is applied after TimeValue, so when both are present the data layer
                // receives the time part first and the date part second.
                if (KfDefList.CreationDate.DateValue != null)
                {
                    mxKfDefList.CreationDate.DateValue = KfDefList.CreationDate.DateValue;
                }
                if (KfDefList.CreationDate.Value != null)
                {
                    mxKfDefList.CreationDate.Value = KfDefList.CreationDate.Value;
                }
                // Tag is copied after the three value parts and without a null check. A date field
                // whose three parts are all null still sends its Tag, as long as the data layer
                // reports the field as modifiable.
                mxKfDefList.CreationDate.Tag = KfDefList.CreationDate.Tag;
            }
            // LastModifiedDate goes through the same three checks in the same order as
            // CreationDate, TimeValue first and Value last. The same rule applies when all three
            // parts are set: Value is the last assignment the data layer sees.
            if (mxKfDefList.LastModifiedDate.Modifiable)
            {
                if (KfDefList.LastModifiedDate.TimeValue != null)
                {
                    mxKfDefList.LastModifiedDate.TimeValue = KfDefList.LastModifiedDate.TimeValue;
                }
                if (KfDefList.LastModifiedDate.DateValue != null)
                {
                    mxKfDefList.LastModifiedDate.DateValue = KfDefList.LastModifiedDate.DateValue;
                }
                if (KfDefList.LastModifiedDate.Value != null)
                {
                    mxKfDefList.LastModifiedDate.Value = KfDefList.LastModifiedDate.Value;
                }
                mxKfDefList.LastModifiedDate.Tag = KfDefList.LastModifiedDate.Tag;
            }
            // LastModifiedBy is the last key field copied. Together with Owner, Name, Creator and
            // RequestedBy it makes five string key fields, and with the two date fields seven in
            // all. These are the same seven that are read back after the call, so a key field
            // added on one side has to be added on the other.
            if (mxKfDefList.LastModifiedBy.Modifiable)
            {
                if (KfDefList.LastModifiedBy.Value != null)
                {
                    mxKfDefList.LastModifiedBy.Value = KfDefList.LastModifiedBy.Value;
                }
                mxKfDefList.LastModifiedBy.Tag = KfDefList.LastModifiedBy.Tag;
            }
            // A null OwnerAddressBook keeps the data-layer default instead of clearing it.
            if (KfDefList.OwnerAddressBook != null)
            {
                // OwnerAddressBook is copied without any Modifiable check, unlike the seven key
                // fields above. The copy-back near the end reads it back unconditionally, so a
                // caller that sent null still receives the data layer's OwnerAddressBook
                // afterwards.
                mxKfDefList.OwnerAddressBook = KfDefList.OwnerAddressBook;
            }


            // The request list is built in the caller's order and starts empty. With an empty
            // AssignedUdfList it is passed to the data layer with no entries, and the copy-back
            // loop after the call then runs zero times, leaving the caller's empty array as it
            // was.
            Valraria.Data.UdfDefinitionList mxUdfDefList= new Valraria.Data.UdfDefinitionList();
            // index holds the position returned by Add for the entry being filled in the current
            // iteration; it carries nothing from one iteration to the next.
            int index;
            // tmp is shared by every option-item loop in the copy-back. Each loop resets it in its
            // own initializer, so no count carries from one loop into the next.
            int tmp;
            // iCount walks the data-layer list after the call and is used as the same index into
            // AssignedUdfList. That shared index is what ties each returned entry to the slot the
            // caller's entry came from.
            int iCount;
            // This loop converts each service-side UdfDefinition into a Valraria.Data one,
            // keeping the caller's order, so index n in the list matches index n in
            // AssignedUdfList. A null AssignedUdfList throws NullReferenceException. A null
            // element throws when udfToConvert.UserClass is read. Neither exception is
            // MxException, so both escape the catch.
            foreach(UdfDefinition udfToConvert in AssignedUdfList)
            {
                index = 0;
                // Add returns the position of the new entry, and all the assignments below address
                // the entry through that index. The assignment of 0 on the line above is
                // overwritten at once by this line.
                index = mxUdfDefList.Add(new Valraria.Data.UdfDefinition());
                // A key with at least one character is passed to the new data-layer definition.
                // With a null or zero-length key the Key setter is never called, and the
                // definition keeps whatever key its constructor gave it. The caller's key is read
                // back for every entry after the call either way.
                if ((udfToConvert.Key != null) && (udfToConvert.Key.Length > 0))
                {
                    mxUdfDefList[index].Key = udfToConvert.Key;
                }
                // UserClass, UserInt, Inactive and InInactiveFolder are copied for every entry
                // without checking any Modifiable flag. These definition-level values are sent as
                // the caller set them, whether or not the field value below is allowed through.
                mxUdfDefList[index].UserClass = udfToConvert.UserClass;
                mxUdfDefList[index].UserInt = udfToConvert.UserInt;
                mxUdfDefList[index].Inactive = udfToConvert.Inactive;
                mxUdfDefList[index].InInactiveFolder = udfToConvert.InInactiveFolder;

                
                // Mandatory is sent as the caller set it, but the copy-back later overwrites the
                // caller's Mandatory with the data layer's value. A change the data layer did not
                // keep shows up to the caller only as the old flag coming back.
                mxUdfDefList[index].Mandatory = udfToConvert.Mandatory;
                
                // Tag is copied before the field check, so it reaches the data layer even for
                // entries whose field the caller marked as not modifiable.
                mxUdfDefList[index].Tag = udfToConvert.Tag;
                // Field values are copied only when the caller reports the field as modifiable.
                // Otherwise the caller's value is silently ignored, while Tag and the other
                // definition properties above are still copied.
                if (udfToConvert.Field.Modifiable)
                {
                    
                    // The caller's field type decides which field type the data-layer definition
                    // is given before the value is copied.
                    if (udfToConvert.Field.GetType() == typeof(MxInteger))
                    {
                        // The gate above reads the caller's own Field.Modifiable, unlike the key
                        // fields, which read the data-layer flag. The type test compares GetType
                        // with typeof, so only an exact MxInteger matches; an object of a type
                        // derived from MxInteger falls through to the final else. A new data-layer
                        // field replaces whatever Field the new definition held.
                        mxUdfDefList[index].Field = new Valraria.Data.MxInteger();
                        ((Valraria.Data.MxInteger)(mxUdfDefList[index].Field)).Value = ((MxInteger)(udfToConvert.Field)).Value;  
                        ((Valraria.Data.MxInteger)(mxUdfDefList[index].Field)).Tag = ((MxInteger)(udfToConvert.Field)).Tag;
                    }
                    else if (udfToConvert.Field.GetType() == typeof(MxString))
                    {
                        // The data-layer MxString is created before the null check below. A caller
                        // string of null therefore still sends an MxString field, carrying its
                        // default value and the caller's Tag.
                        mxUdfDefList[index].Field = new Valraria.Data.MxString();
                        // A null string is skipped, so the data-layer default stays in place
                        // rather than being cleared. The same null-skip is used for the date parts
                        // below.
                        if (((MxString)(udfToConvert.Field)).Value != null)
                        {
                            ((Valraria.Data.MxString)(mxUdfDefList[index].Field)).Value = ((MxString)(udfToConvert.Field)).Value;
                        }
                        ((Valraria.Data.MxString)(mxUdfDefList[index].Field)).Tag = ((MxString)(udfToConvert.Field)).Tag;
                    }
                    else if (udfToConvert.Field.GetType() == typeof(MxBoolean))
                    {
                        // Boolean values are copied without a null check, the same as integer
                        // values, so the caller's value always replaces the data-layer default for
                        // this field type.
                        mxUdfDefList[index].Field = new Valraria.Data.MxBoolean();
                        ((Valraria.Data.MxBoolean)(mxUdfDefList[index].Field)).Value = ((MxBoolean)(udfToConvert.Field)).Value;
                        ((Valraria.Data.MxBoolean)(mxUdfDefList[index].Field)).Tag = ((MxBoolean)(udfToConvert.Field)).Tag;
                    }
                    else if (udfToConvert.Field.GetType() == typeof(MxDouble))
                    {
                        // Double values follow the same pattern: a new data-layer MxDouble, then
                        // Value and Tag copied without any null check.
                        mxUdfDefList[index].Field = new Valraria.Data.MxDouble();
                        ((Valraria.Data.MxDouble)(mxUdfDefList[index].Field)).Value = ((MxDouble)(udfToConvert.Field)).Value;
                        ((Valraria.Data.MxDouble)(mxUdfDefList[index].Field)).Tag = ((MxDouble)(udfToConvert.Field)).Tag;
                    }
                    else if (udfToConvert.Field.GetType() == typeof(MxDateTime))
                    {
                        // A field of this type follows the same order as the key-field dates:
                        // TimeValue, then DateValue, then Value, each applied only when the
                        // caller's part is non-null.
                        mxUdfDefList[index].Field = new Valraria.Data.MxDateTime();
                        // Example: if only TimeValue is non-null, this is the only one of the
                        // three value assignments that runs, and the new data-layer field keeps
                        // its default date part and combined value.
                        if (((MxDateTime)(udfToConvert.Field)).TimeValue != null)
                        {
                            ((Valraria.Data.MxDateTime)(mxUdfDefList[index].Field)).TimeValue = ((MxDateTime)(udfToConvert.Field)).TimeValue;
                        }
                        if (((MxDateTime)(udfToConvert.Field)).DateValue != null)
                        {
                            ((Valraria.Data.MxDateTime)(mxUdfDefList[index].Field)).DateValue = ((MxDateTime)(udfToConvert.Field)).DateValue;
                        }
                        // Value comes last, so when all three parts are set it is the final value
                        // assignment the data layer sees for this field.
                        if (((MxDateTime)(udfToConvert.Field)).Value != null)
                        {
                            ((Valraria.Data.MxDateTime)(mxUdfDefList[index].Field)).Value = ((MxDateTime)(udfToConvert.Field)).Value;
                        }
                        ((Valraria.Data.MxDateTime)(mxUdfDefList[index].Field)).Tag = ((MxDateTime)(udfToConvert.Field)).Tag;
                    }
                    else if (udfToConvert.Field.GetType() == typeof(MxLong))
                    {
                        // MxLong is handled like MxInteger: a new data-layer field of the same
                        // type, then Value and Tag copied without any null check.
                        mxUdfDefList[index].Field = new Valraria.Data.MxLong();
                        ((Valraria.Data.MxLong)(mxUdfDefList[index].Field)).Value = ((MxLong)(udfToConvert.Field)).Value;
                        ((Valraria.Data.MxLong)(mxUdfDefList[index].Field)).Tag = ((MxLong)(udfToConvert.Field)).Tag;
                    }
                    else if (udfToConvert.Field.GetType() == typeof(MxTable))
                    {
                        // A new data-layer MxTable is created, but the caller's option items are
                        // not sent. Any Items the caller supplied on the table are ignored on
                        // input and replaced by the data layer's items during the copy-back.
                        mxUdfDefList[index].Field = new Valraria.Data.MxTable();
                        // Only Tag is copied.

                        ((Valraria.Data.MxTable)(mxUdfDefList[index].Field)).Tag = ((MxTable)(udfToConvert.Field)).Tag;
                    }
                    else
                    {
                        // For an unrecognised field type, only Tag is carried over and the value
                        // is ignored.
                        mxUdfDefList[index].Field.Tag = udfToConvert.Field.Tag;
                    }
                }
            }
            
            // This is the only call that writes to the data layer. Everything before it only
            // builds the request objects, so a failure there leaves nothing changed. Everything
            // after it is a read-back of the values the call left on mxKfDefList and mxUdfDefList.
            // If this call throws MxException, none of the ref parameters are updated, and the
            // caller keeps its own values.
            detailFieldAccessObject.ModifyKeyFieldDefinitionList(mxKfDefList,iEntryType,mxUdfDefList);
            
            // This copy-back overwrites every property of the caller's key fields with the stored
            // state. That includes values the caller sent but that were skipped because the field
            // was not modifiable.
            KfDefList.Owner.MustBeUserOrGroupKey = mxKfDefList.Owner.MustBeUserOrGroupKey;
            // MustBeUserKey, like MustBeUserOrGroupKey and the two character limits, is never sent
            // on input. These constraints only flow outward from the data layer, so any value the
            // caller held in them before the call is lost.
            KfDefList.Owner.MustBeUserKey = mxKfDefList.Owner.MustBeUserKey;
            // Example: if the data layer reports MaximumCharacters 50 and MinimumCharacters 0, the
            // caller's Owner shows 50 and 0 afterwards, whatever limits its own object held before
            // the call.
            KfDefList.Owner.MaximumCharacters = mxKfDefList.Owner.MaximumCharacters;
            KfDefList.Owner.MinimumCharacters = mxKfDefList.Owner.MinimumCharacters;
            // Value is copied even when null, unlike on input, where a null Value was skipped. A
            // field the data layer holds as null therefore comes back to the caller as null.
            KfDefList.Owner.Value = mxKfDefList.Owner.Value;
            // Key is read back for each key field even though it was never sent for individual key
            // fields. The caller receives each field's key exactly as the data layer holds it.
            KfDefList.Owner.Key = mxKfDefList.Owner.Key;
            // OptionListDefined, OptionListExclusive and OptionListId describe the field's option
            // list as the data layer holds it. This method never sends them and only passes them
            // outward.
            KfDefList.Owner.OptionListDefined = mxKfDefList.Owner.OptionListDefined;
            KfDefList.Owner.OptionListExclusive = mxKfDefList.Owner.OptionListExclusive;
            KfDefList.Owner.Mandatory = mxKfDefList.Owner.Mandatory;
            KfDefList.Owner.OptionListId = mxKfDefList.Owner.OptionListId;
            KfDefList.Owner.ResourceId = mxKfDefList.Owner.ResourceId;
            // The caller receives the data-layer Modifiable flag. Only the data layer's own flag
            // is read on input, so the returned value tells the caller whether its Value and Tag
            // would be applied on a later call; changing it on the client changes nothing on the
            // data-layer side.
            KfDefList.Owner.Modifiable = mxKfDefList.Owner.Modifiable;
            KfDefList.Owner.FieldLabel = mxKfDefList.Owner.FieldLabel;
            KfDefList.Owner.FieldName = mxKfDefList.Owner.FieldName;
            // For a modifiable field this returns the Tag the data layer holds after the Tag sent
            // in at the top. For a non-modifiable field the caller's Tag was never sent, and
            // whatever the data layer holds replaces it.
            KfDefList.Owner.Tag = mxKfDefList.Owner.Tag;
            
            // Name, Creator, RequestedBy and LastModifiedBy receive the same fifteen properties as
            // Owner, in the same order. A property added to one of these blocks has to be added to
            // all five string key fields for the caller to see it consistently.
            KfDefList.Name.MustBeUserOrGroupKey = mxKfDefList.Name.MustBeUserOrGroupKey;
            KfDefList.Name.MustBeUserKey = mxKfDefList.Name.MustBeUserKey;
            KfDefList.Name.MaximumCharacters = mxKfDefList.Name.MaximumCharacters;
            KfDefList.Name.MinimumCharacters = mxKfDefList.Name.MinimumCharacters;
            // As with Owner, a null Name Value from the data layer is passed on as null; the
            // input-side null skip has no counterpart here.
            KfDefList.Name.Value = mxKfDefList.Name.Value;
            KfDefList.Name.Key = mxKfDefList.Name.Key;
            KfDefList.Name.OptionListDefined = mxKfDefList.Name.OptionListDefined;
            KfDefList.Name.OptionListExclusive = mxKfDefList.Name.OptionListExclusive;
            KfDefList.Name.Mandatory = mxKfDefList.Name.Mandatory;
            KfDefList.Name.OptionListId = mxKfDefList.Name.OptionListId;
            KfDefList.Name.ResourceId = mxKfDefList.Name.ResourceId;
            // The Name flag returned here is the same flag that gated the Name copy at the top of
            // the method, now reported to the caller.
            KfDefList.Name.Modifiable = mxKfDefList.Name.Modifiable;
            KfDefList.Name.FieldLabel = mxKfDefList.Name.FieldLabel;
            KfDefList.Name.FieldName = mxKfDefList.Name.FieldName;
            KfDefList.Name.Tag = mxKfDefList.Name.Tag;
            
            KfDefList.Creator.MustBeUserOrGroupKey = mxKfDefList.Creator.MustBeUserOrGroupKey;
            KfDefList.Creator.MustBeUserKey = mxKfDefList.Creator.MustBeUserKey;
            KfDefList.Creator.MaximumCharacters = mxKfDefList.Creator.MaximumCharacters;
            KfDefList.Creator.MinimumCharacters = mxKfDefList.Creator.MinimumCharacters;
            // Creator's Value comes back unconditionally, so a Creator the caller tried to change
            // while the data layer reported it as not modifiable is replaced by the stored one.
            KfDefList.Creator.Value = mxKfDefList.Creator.Value;
            KfDefList.Creator.Key = mxKfDefList.Creator.Key;
            KfDefList.Creator.OptionListDefined = mxKfDefList.Creator.OptionListDefined;
            KfDefList.Creator.OptionListExclusive = mxKfDefList.Creator.OptionListExclusive;
            KfDefList.Creator.Mandatory = mxKfDefList.Creator.Mandatory;
            KfDefList.Creator.OptionListId = mxKfDefList.Creator.OptionListId;
            KfDefList.Creator.ResourceId = mxKfDefList.Creator.ResourceId;
            KfDefList.Creator.Modifiable = mxKfDefList.Creator.Modifiable;
            KfDefList.Creator.FieldLabel = mxKfDefList.Creator.FieldLabel;
            KfDefList.Creator.FieldName = mxKfDefList.Creator.FieldName;
            KfDefList.Creator.Tag = mxKfDefList.Creator.Tag;
            
            KfDefList.RequestedBy.MustBeUserOrGroupKey = mxKfDefList.RequestedBy.MustBeUserOrGroupKey;
            KfDefList.RequestedBy.MustBeUserKey = mxKfDefList.RequestedBy.MustBeUserKey;
            KfDefList.RequestedBy.MaximumCharacters = mxKfDefList.RequestedBy.MaximumCharacters;
            KfDefList.RequestedBy.MinimumCharacters = mxKfDefList.RequestedBy.MinimumCharacters;
            // RequestedBy's Value is read back the same way, regardless of whether the caller's
            // value was sent.
            KfDefList.RequestedBy.Value = mxKfDefList.RequestedBy.Value;
            KfDefList.RequestedBy.Key = mxKfDefList.RequestedBy.Key;
            KfDefList.RequestedBy.OptionListDefined = mxKfDefList.RequestedBy.OptionListDefined;
            KfDefList.RequestedBy.OptionListExclusive = mxKfDefList.RequestedBy.OptionListExclusive;
            KfDefList.RequestedBy.Mandatory = mxKfDefList.RequestedBy.Mandatory;
            KfDefList.RequestedBy.OptionListId = mxKfDefList.RequestedBy.OptionListId;
            KfDefList.RequestedBy.ResourceId = mxKfDefList.RequestedBy.ResourceId;
            KfDefList.RequestedBy.Modifiable = mxKfDefList.RequestedBy.Modifiable;
            KfDefList.RequestedBy.FieldLabel = mxKfDefList.RequestedBy.FieldLabel;
            KfDefList.RequestedBy.FieldName = mxKfDefList.RequestedBy.FieldName;
            KfDefList.RequestedBy.Tag = mxKfDefList.RequestedBy.Tag;

            // Date key fields receive NullPossible in place of the string constraints such as
            // MustBeUserKey and MaximumCharacters, so the date blocks copy a different property
            // set from the string blocks.
            KfDefList.CreationDate.NullPossible = mxKfDefList.CreationDate.NullPossible;
            // TimeValue, DateValue and Value are all copied back without null checks. The caller
            // sees every part the data layer holds, including parts it left null on input.
            KfDefList.CreationDate.TimeValue = mxKfDefList.CreationDate.TimeValue;
            KfDefList.CreationDate.DateValue = mxKfDefList.CreationDate.DateValue;
            // Value is written after TimeValue and DateValue, the same order used on input.
            KfDefList.CreationDate.Value = mxKfDefList.CreationDate.Value;
            // The pattern properties come from static members of Valraria.Data.MxDateTime, not
            // from this instance, so every date field reports the same patterns.
            KfDefList.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            KfDefList.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            KfDefList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // The remaining properties, from Key to Tag, match those of the string key fields, and
            // are copied in the same order.
            KfDefList.CreationDate.Key = mxKfDefList.CreationDate.Key;
            KfDefList.CreationDate.OptionListDefined = mxKfDefList.CreationDate.OptionListDefined;
            KfDefList.CreationDate.OptionListExclusive = mxKfDefList.CreationDate.OptionListExclusive;
            KfDefList.CreationDate.Mandatory = mxKfDefList.CreationDate.Mandatory;
            KfDefList.CreationDate.OptionListId = mxKfDefList.CreationDate.OptionListId;
            KfDefList.CreationDate.ResourceId = mxKfDefList.CreationDate.ResourceId;
            KfDefList.CreationDate.Modifiable = mxKfDefList.CreationDate.Modifiable;
            KfDefList.CreationDate.FieldLabel = mxKfDefList.CreationDate.FieldLabel;
            KfDefList.CreationDate.FieldName = mxKfDefList.CreationDate.FieldName;
            KfDefList.CreationDate.Tag = mxKfDefList.CreationDate.Tag;
            
            // LastModifiedDate receives exactly the same seventeen properties as CreationDate, in
            // the same order, including the three static patterns.
            KfDefList.LastModifiedDate.NullPossible = mxKfDefList.LastModifiedDate.NullPossible;
            KfDefList.LastModifiedDate.TimeValue = mxKfDefList.LastModifiedDate.TimeValue;
            KfDefList.LastModifiedDate.DateValue = mxKfDefList.LastModifiedDate.DateValue;
            // As with CreationDate, the combined Value is copied after its two parts.
            KfDefList.LastModifiedDate.Value = mxKfDefList.LastModifiedDate.Value;
            KfDefList.LastModifiedDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            KfDefList.LastModifiedDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            KfDefList.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            KfDefList.LastModifiedDate.Key = mxKfDefList.LastModifiedDate.Key;
            KfDefList.LastModifiedDate.OptionListDefined = mxKfDefList.LastModifiedDate.OptionListDefined;
            KfDefList.LastModifiedDate.OptionListExclusive = mxKfDefList.LastModifiedDate.OptionListExclusive;
            KfDefList.LastModifiedDate.Mandatory = mxKfDefList.LastModifiedDate.Mandatory;
            KfDefList.LastModifiedDate.OptionListId = mxKfDefList.LastModifiedDate.OptionListId;
            KfDefList.LastModifiedDate.ResourceId = mxKfDefList.LastModifiedDate.ResourceId;
            KfDefList.LastModifiedDate.Modifiable = mxKfDefList.LastModifiedDate.Modifiable;
            KfDefList.LastModifiedDate.FieldLabel = mxKfDefList.LastModifiedDate.FieldLabel;
            KfDefList.LastModifiedDate.FieldName = mxKfDefList.LastModifiedDate.FieldName;
            KfDefList.LastModifiedDate.Tag = mxKfDefList.LastModifiedDate.Tag;

            // LastModifiedBy is copied back with the same fifteen properties as the other string
            // key fields.
            KfDefList.LastModifiedBy.MustBeUserOrGroupKey = mxKfDefList.LastModifiedBy.MustBeUserOrGroupKey;
            KfDefList.LastModifiedBy.MustBeUserKey = mxKfDefList.LastModifiedBy.MustBeUserKey;
            KfDefList.LastModifiedBy.MaximumCharacters = mxKfDefList.LastModifiedBy.MaximumCharacters;
            KfDefList.LastModifiedBy.MinimumCharacters = mxKfDefList.LastModifiedBy.MinimumCharacters;
            // The LastModifiedBy value the caller receives is the one the data layer holds after
            // the call, which may differ from any value the caller sent if the data layer did not
            // report the field as modifiable.
            KfDefList.LastModifiedBy.Value = mxKfDefList.LastModifiedBy.Value;
            KfDefList.LastModifiedBy.Key = mxKfDefList.LastModifiedBy.Key;
            KfDefList.LastModifiedBy.OptionListDefined = mxKfDefList.LastModifiedBy.OptionListDefined;
            KfDefList.LastModifiedBy.OptionListExclusive = mxKfDefList.LastModifiedBy.OptionListExclusive;
            KfDefList.LastModifiedBy.Mandatory = mxKfDefList.LastModifiedBy.Mandatory;
            KfDefList.LastModifiedBy.OptionListId = mxKfDefList.LastModifiedBy.OptionListId;
            KfDefList.LastModifiedBy.ResourceId = mxKfDefList.LastModifiedBy.ResourceId;
            KfDefList.LastModifiedBy.Modifiable = mxKfDefList.LastModifiedBy.Modifiable;
            KfDefList.LastModifiedBy.FieldLabel = mxKfDefList.LastModifiedBy.FieldLabel;
            KfDefList.LastModifiedBy.FieldName = mxKfDefList.LastModifiedBy.FieldName;
            KfDefList.LastModifiedBy.Tag = mxKfDefList.LastModifiedBy.Tag;
            
            // DisplayName is never sent to the data layer. The caller's value is simply replaced
            // by the one the data layer holds for the list.
            KfDefList.DisplayName = mxKfDefList.DisplayName;
            KfDefList.OwnerAddressBook = mxKfDefList.OwnerAddressBook;
            // After this line the caller receives the key the data layer now holds for the list.
            KfDefList.Key = mxKfDefList.Key;
            

            
            // This loop writes the stored definitions back by position. It overwrites
            // AssignedUdfList[iCount] for each index below mxUdfDefList.Count, so it relies on the
            // list still having no more entries than the caller's array. If the data layer added
            // entries, the write at the first extra index throws IndexOutOfRangeException. That
            // exception is not MxException, so it escapes the catch. If the data layer removed
            // entries, the caller's trailing entries are left as they were sent.
            for (iCount = 0; iCount < mxUdfDefList.Count; iCount ++)
            {
                // The two lists share positions: entry iCount of the data-layer list overwrites
                // slot iCount of the caller's array. A null entry in the data-layer list becomes
                // null in the caller's array, discarding whatever the caller had in that slot.
                if (mxUdfDefList[iCount] == null)
                {
                    AssignedUdfList[iCount] = null;
                }
                else if (mxUdfDefList[iCount].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                {
                    // KeyFieldDefinition entries get their own branch because they carry
                    // KeyFieldSortValue in addition to the general definition properties. The test
                    // is an exact type match. Storing the new KeyFieldDefinition in an element of
                    // a UdfDefinition array requires it to be convertible to UdfDefinition, and
                    // the caller's original object in that slot is discarded.
                    AssignedUdfList[iCount] = new KeyFieldDefinition();
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).KeyFieldSortValue= ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).KeyFieldSortValue;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).CodeId = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).CodeId;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).AnnuallyRecurringNoYear = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).AnnuallyRecurringNoYear;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).AnnuallyRecurringWithYear = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).AnnuallyRecurringWithYear;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).MaximumCharacters = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).MaximumCharacters;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).Encrypted = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Encrypted;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).AlternateSortValue;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).UserClass = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).UserClass;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).UserInt = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).UserInt;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).Items = new Option[((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Items.Count];
                    // Items are copied into an array sized exactly to the data-layer count.
                    // Example: three options give indexes 0, 1 and 2, each filled with a new
                    // Option; zero options give an empty array, not null.
                    for (tmp = 0; tmp < ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Items.Count; tmp++)
                    {
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Items[tmp] = new Option();
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Items[tmp].Tag = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Items[tmp].Tag;
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Items[tmp].Default = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Items[tmp].Default;
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Items[tmp].Inactive = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Items[tmp].Inactive;
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Items[tmp].AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Items[tmp].AlternateSortValue;
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Items[tmp].FieldValue = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Items[tmp].FieldValue;
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Items[tmp].DisplayValue = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Items[tmp].DisplayValue;
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Items[tmp].InternalOptionListId = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Items[tmp].InternalOptionListId;
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Items[tmp].OptionListId = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Items[tmp].OptionListId;
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Items[tmp].OwnerAddressBook = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Items[tmp].OwnerAddressBook;
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Items[tmp].Key = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Items[tmp].Key;
                    }
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).TypeId = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).TypeId;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).DataType = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).DataType;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).Owner = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Owner;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).Key = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Key;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).Folder = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Folder;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).FormulaStyle = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).FormulaStyle;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).YesNoStyle = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).YesNoStyle;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).SingleSelect = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).SingleSelect;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).Inactive = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Inactive;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).InInactiveFolder = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).InInactiveFolder;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).Mandatory = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Mandatory;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).Modifiable = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Modifiable;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).FieldName = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).FieldName;
                    ((KeyFieldDefinition)AssignedUdfList[iCount]).Tag = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Tag;
                    // The field copy that follows picks the caller-side field type from the exact
                    // data-layer field type, mirroring the input conversion. A null data-layer
                    // field is passed on as null.
                    if (((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field == null)
                    {
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Field = null;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Field = new MxInteger();
                        ((MxInteger)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Value = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Value;
                        ((MxInteger)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).MaximumValue = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).MaximumValue;
                        ((MxInteger)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).MinimumValue = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).MinimumValue;
                        ((MxInteger)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Key = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Key;
                        ((MxInteger)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).OptionListDefined = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).OptionListDefined;
                        ((MxInteger)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).OptionListExclusive = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).OptionListExclusive;
                        ((MxInteger)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Mandatory = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Mandatory;
                        ((MxInteger)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).OptionListId = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).OptionListId;
                        ((MxInteger)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).ResourceId= ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).ResourceId;
                        ((MxInteger)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Modifiable= ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Modifiable;
                        ((MxInteger)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).FieldLabel= ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).FieldLabel;
                        ((MxInteger)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).FieldName= ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).FieldName;
                        ((MxInteger)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Tag = ((Valraria.Data.MxInteger)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Tag;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Field = new MxString();
                        ((MxString)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).MustBeUserOrGroupKey = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).MustBeUserOrGroupKey;
                        ((MxString)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).MustBeUserKey = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).MustBeUserKey;
                        ((MxString)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).MaximumCharacters = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).MaximumCharacters;
                        ((MxString)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).MinimumCharacters = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).MinimumCharacters;
                        ((MxString)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Value = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Value;
                        ((MxString)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Key = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Key;
                        ((MxString)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).OptionListDefined = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).OptionListDefined;
                        ((MxString)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).OptionListExclusive = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).OptionListExclusive;
                        ((MxString)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Mandatory = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Mandatory;
                        ((MxString)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).OptionListId = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).OptionListId;
                        ((MxString)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).ResourceId = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).ResourceId;
                        ((MxString)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Modifiable = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Modifiable;
                        ((MxString)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).FieldLabel = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).FieldLabel;
                        ((MxString)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).FieldName = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).FieldName;
                        ((MxString)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Tag = ((Valraria.Data.MxString)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Tag;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Field = new MxBoolean();
                        ((MxBoolean)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Value = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Value;
                        ((MxBoolean)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Key = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Key;
                        ((MxBoolean)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).OptionListDefined = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).OptionListDefined;
                        ((MxBoolean)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).OptionListExclusive = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).OptionListExclusive;
                        ((MxBoolean)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Mandatory = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Mandatory;
                        ((MxBoolean)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).OptionListId = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).OptionListId;
                        ((MxBoolean)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).ResourceId = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).ResourceId;
                        ((MxBoolean)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Modifiable = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Modifiable;
                        ((MxBoolean)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).FieldLabel = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).FieldLabel;
                        ((MxBoolean)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).FieldName = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).FieldName;
                        ((MxBoolean)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Tag = ((Valraria.Data.MxBoolean)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Tag;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Field = new MxDouble();
                        ((MxDouble)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).DecimalPlaces = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).DecimalPlaces;
                        ((MxDouble)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).MaximumValue = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).MaximumValue;
                        ((MxDouble)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).MinimumValue = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).MinimumValue;
                        ((MxDouble)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Value = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Value;
                        ((MxDouble)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Key = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Key;
                        ((MxDouble)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).OptionListDefined = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).OptionListDefined;
                        ((MxDouble)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).OptionListExclusive = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).OptionListExclusive;
                        ((MxDouble)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Mandatory = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Mandatory;
                        ((MxDouble)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).OptionListId = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).OptionListId;
                        ((MxDouble)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).ResourceId = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).ResourceId;
                        ((MxDouble)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Modifiable = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Modifiable;
                        ((MxDouble)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).FieldLabel = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).FieldLabel;
                        ((MxDouble)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).FieldName = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).FieldName;
                        ((MxDouble)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Tag = ((Valraria.Data.MxDouble)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Tag;
                        
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Field = new MxDateTime();
                        ((MxDateTime)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).NullPossible = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).NullPossible;
                        ((MxDateTime)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).TimeValue = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).TimeValue;
                        ((MxDateTime)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).DateValue = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).DateValue;
                        ((MxDateTime)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Value = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Value;
                        ((MxDateTime)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).MxTimePattern= Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).MxDatePattern= Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Key = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Key;
                        ((MxDateTime)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).OptionListDefined = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).OptionListDefined;
                        ((MxDateTime)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).OptionListExclusive = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).OptionListExclusive;
                        ((MxDateTime)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Mandatory = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Mandatory;
                        ((MxDateTime)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).OptionListId = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).OptionListId;
                        ((MxDateTime)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).ResourceId = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).ResourceId;
                        ((MxDateTime)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Modifiable = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Modifiable;
                        ((MxDateTime)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).FieldLabel = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).FieldLabel;
                        ((MxDateTime)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).FieldName = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).FieldName;
                        ((MxDateTime)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Tag = ((Valraria.Data.MxDateTime)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Tag;
                        
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Field = new MxLong();
                        ((MxLong)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).MaximumValue = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).MaximumValue;
                        ((MxLong)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).MinimumValue = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).MinimumValue;
                        ((MxLong)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Value = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Value;
                        ((MxLong)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Key = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Key;
                        ((MxLong)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).OptionListDefined = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).OptionListDefined;
                        ((MxLong)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).OptionListExclusive = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).OptionListExclusive;
                        ((MxLong)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Mandatory = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Mandatory;
                        ((MxLong)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).OptionListId = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).OptionListId;
                        ((MxLong)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).ResourceId = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).ResourceId;
                        ((MxLong)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Modifiable = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Modifiable;
                        ((MxLong)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).FieldLabel = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).FieldLabel;
                        ((MxLong)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).FieldName = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).FieldName;
                        ((MxLong)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Tag = ((Valraria.Data.MxLong)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Tag;
                        
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Field = new MxTable();
                        ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Items = new Option[((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Items.Count];
                        // Option items are copied into a new array sized from the data-layer list,
                        // so the caller's own item array is replaced rather than merged.
                        for (tmp = 0; tmp < ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Items.Count; tmp++)
                        {
                            ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Items[tmp] = new Option();
                            ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Items[tmp].Tag = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Items[tmp].Tag;
                            ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Items[tmp].Default = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Items[tmp].Default;
                            ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Items[tmp].Inactive = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Items[tmp].Inactive;
                            ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Items[tmp].AlternateSortValue = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Items[tmp].AlternateSortValue;
                            ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Items[tmp].FieldValue = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Items[tmp].FieldValue;
                            ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Items[tmp].DisplayValue = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Items[tmp].DisplayValue;
                            ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Items[tmp].InternalOptionListId = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Items[tmp].InternalOptionListId;
                            ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Items[tmp].OptionListId = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Items[tmp].OptionListId;
                            ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Items[tmp].OwnerAddressBook = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Items[tmp].OwnerAddressBook;
                            ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Items[tmp].Key = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Items[tmp].Key;
                        }
                        ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Key = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Key;
                        ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).OptionListDefined = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).OptionListDefined;
                        ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).OptionListExclusive = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).OptionListExclusive;
                        ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Mandatory = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Mandatory;
                        ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).OptionListId = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).OptionListId;
                        ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).ResourceId = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).ResourceId;
                        ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Modifiable = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Modifiable;
                        ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).FieldLabel = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).FieldLabel;
                        ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).FieldName = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).FieldName;
                        ((MxTable)(((KeyFieldDefinition)AssignedUdfList[iCount]).Field)).Tag = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field)).Tag;
                        
                    }
                    else
                    {
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Field.Key = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field.Key;
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Field.OptionListDefined = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field.OptionListDefined;
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Field.OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field.OptionListExclusive;
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Field.Mandatory = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field.Mandatory;
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Field.OptionListId = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field.OptionListId;
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Field.ResourceId= ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field.ResourceId;
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Field.Modifiable= ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field.Modifiable;
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Field.FieldLabel= ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field.FieldLabel;
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Field.FieldName= ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field.FieldName;
                        ((KeyFieldDefinition)AssignedUdfList[iCount]).Field.Tag = ((Valraria.Data.KeyFieldDefinition)mxUdfDefList[iCount]).Field.Tag;
                        
                    }

                }
                else
                {
                    // A fresh service object replaces each entry, so only the properties copied
                    // below reach the caller. Anything the caller set that the data layer did not
                    // echo back is dropped.
                    AssignedUdfList[iCount] = new UdfDefinition();
                    // CodeId, the two annual-recurrence flags, MaximumCharacters, Encrypted and
                    // AlternateSortValue are never sent on input. The caller receives them only
                    // through this copy-back, and any values it held for them before the call are
                    // replaced.
                    AssignedUdfList[iCount].CodeId = mxUdfDefList[iCount].CodeId;
                    AssignedUdfList[iCount].AnnuallyRecurringNoYear = mxUdfDefList[iCount].AnnuallyRecurringNoYear;
                    AssignedUdfList[iCount].AnnuallyRecurringWithYear = mxUdfDefList[iCount].AnnuallyRecurringWithYear;
                    AssignedUdfList[iCount].MaximumCharacters = mxUdfDefList[iCount].MaximumCharacters;
                    AssignedUdfList[iCount].Encrypted = mxUdfDefList[iCount].Encrypted;
                    AssignedUdfList[iCount].AlternateSortValue = mxUdfDefList[iCount].AlternateSortValue;
                    // UserClass and UserInt were sent on input and come back from the data layer,
                    // so whatever the data layer holds after the call replaces the caller's
                    // values.
                    AssignedUdfList[iCount].UserClass = mxUdfDefList[iCount].UserClass;
                    AssignedUdfList[iCount].UserInt = mxUdfDefList[iCount].UserInt;
                    // The new array's length is fixed from Items.Count read here, and the loop
                    // below reads Count again on every pass. Both rely on the data-layer list
                    // keeping the same size while the copy runs.
                    AssignedUdfList[iCount].Items = new Option[mxUdfDefList[iCount].Items.Count];
                    // A null Items collection from the data layer throws NullReferenceException on
                    // the line above. That exception is not MxException, so it escapes the catch.
                    for (tmp = 0; tmp < mxUdfDefList[iCount].Items.Count; tmp++)
                    {
                        // Each option becomes a new caller-side Option, and only property values
                        // cross over; no data-layer object is handed to the caller.
                        AssignedUdfList[iCount].Items[tmp] = new Option();
                        // Ten properties are copied per option, from Tag to Key; this is the same
                        // set used for KeyFieldDefinition items and for table-field items.
                        AssignedUdfList[iCount].Items[tmp].Tag = mxUdfDefList[iCount].Items[tmp].Tag;
                        AssignedUdfList[iCount].Items[tmp].Default = mxUdfDefList[iCount].Items[tmp].Default;
                        AssignedUdfList[iCount].Items[tmp].Inactive = mxUdfDefList[iCount].Items[tmp].Inactive;
                        AssignedUdfList[iCount].Items[tmp].AlternateSortValue = mxUdfDefList[iCount].Items[tmp].AlternateSortValue;
                        AssignedUdfList[iCount].Items[tmp].FieldValue = mxUdfDefList[iCount].Items[tmp].FieldValue;
                        AssignedUdfList[iCount].Items[tmp].DisplayValue = mxUdfDefList[iCount].Items[tmp].DisplayValue;
                        AssignedUdfList[iCount].Items[tmp].InternalOptionListId = mxUdfDefList[iCount].Items[tmp].InternalOptionListId;
                        AssignedUdfList[iCount].Items[tmp].OptionListId = mxUdfDefList[iCount].Items[tmp].OptionListId;
                        AssignedUdfList[iCount].Items[tmp].OwnerAddressBook = mxUdfDefList[iCount].Items[tmp].OwnerAddressBook;
                        AssignedUdfList[iCount].Items[tmp].Key = mxUdfDefList[iCount].Items[tmp].Key;
                    }
                    // TypeId and DataType are read back but never sent, so the data layer alone
                    // decides them. The caller-side Field type below is chosen from the actual
                    // data-layer field object, not from these values.
                    AssignedUdfList[iCount].TypeId = mxUdfDefList[iCount].TypeId;
                    AssignedUdfList[iCount].DataType = mxUdfDefList[iCount].DataType;
                    AssignedUdfList[iCount].Owner = mxUdfDefList[iCount].Owner;
                    // The caller receives the key the data layer holds for each definition. This
                    // includes entries that were sent without a key, for which the Key setter was
                    // never called on input.
                    AssignedUdfList[iCount].Key = mxUdfDefList[iCount].Key;
                    AssignedUdfList[iCount].Folder = mxUdfDefList[iCount].Folder;
                    AssignedUdfList[iCount].FormulaStyle = mxUdfDefList[iCount].FormulaStyle;
                    AssignedUdfList[iCount].YesNoStyle = mxUdfDefList[iCount].YesNoStyle;
                    AssignedUdfList[iCount].SingleSelect = mxUdfDefList[iCount].SingleSelect;
                    // Inactive and InInactiveFolder were sent on input as the caller set them and
                    // are now replaced by the data layer's values.
                    AssignedUdfList[iCount].Inactive = mxUdfDefList[iCount].Inactive;
                    AssignedUdfList[iCount].InInactiveFolder = mxUdfDefList[iCount].InInactiveFolder;
                    AssignedUdfList[iCount].Mandatory = mxUdfDefList[iCount].Mandatory;
                    // This is the definition-level Modifiable flag. The input loop reads
                    // Field.Modifiable, not this one, so the two flags are separate and both come
                    // back to the caller.
                    AssignedUdfList[iCount].Modifiable = mxUdfDefList[iCount].Modifiable;
                    AssignedUdfList[iCount].FieldName = mxUdfDefList[iCount].FieldName;
                    AssignedUdfList[iCount].Tag = mxUdfDefList[iCount].Tag;
                    // A null Field from the data layer stays null for the caller rather than
                    // becoming an empty field object.
                    if (mxUdfDefList[iCount].Field == null)
                    {
                        AssignedUdfList[iCount].Field = null;
                    }
                    else if (mxUdfDefList[iCount].Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        // Each typed branch builds a new caller-side field of the same kind and
                        // then copies the value, the type-specific limits, and the common
                        // option-list, label, name and Tag properties.
                        AssignedUdfList[iCount].Field = new MxInteger();
                        ((MxInteger)(AssignedUdfList[iCount].Field)).Value = ((Valraria.Data.MxInteger)(mxUdfDefList[iCount].Field)).Value;
                        ((MxInteger)(AssignedUdfList[iCount].Field)).MaximumValue = ((Valraria.Data.MxInteger)(mxUdfDefList[iCount].Field)).MaximumValue;
                        ((MxInteger)(AssignedUdfList[iCount].Field)).MinimumValue = ((Valraria.Data.MxInteger)(mxUdfDefList[iCount].Field)).MinimumValue;
                        ((MxInteger)(AssignedUdfList[iCount].Field)).Key = ((Valraria.Data.MxInteger)(mxUdfDefList[iCount].Field)).Key;
                        ((MxInteger)(AssignedUdfList[iCount].Field)).OptionListDefined = ((Valraria.Data.MxInteger)(mxUdfDefList[iCount].Field)).OptionListDefined;
                        ((MxInteger)(AssignedUdfList[iCount].Field)).OptionListExclusive = ((Valraria.Data.MxInteger)(mxUdfDefList[iCount].Field)).OptionListExclusive;
                        ((MxInteger)(AssignedUdfList[iCount].Field)).Mandatory = ((Valraria.Data.MxInteger)(mxUdfDefList[iCount].Field)).Mandatory;
                        ((MxInteger)(AssignedUdfList[iCount].Field)).OptionListId = ((Valraria.Data.MxInteger)(mxUdfDefList[iCount].Field)).OptionListId;
                        ((MxInteger)(AssignedUdfList[iCount].Field)).ResourceId= ((Valraria.Data.MxInteger)(mxUdfDefList[iCount].Field)).ResourceId;
                        ((MxInteger)(AssignedUdfList[iCount].Field)).Modifiable= ((Valraria.Data.MxInteger)(mxUdfDefList[iCount].Field)).Modifiable;
                        ((MxInteger)(AssignedUdfList[iCount].Field)).FieldLabel= ((Valraria.Data.MxInteger)(mxUdfDefList[iCount].Field)).FieldLabel;
                        ((MxInteger)(AssignedUdfList[iCount].Field)).FieldName= ((Valraria.Data.MxInteger)(mxUdfDefList[iCount].Field)).FieldName;
                        ((MxInteger)(AssignedUdfList[iCount].Field)).Tag = ((Valraria.Data.MxInteger)(mxUdfDefList[iCount].Field)).Tag;
                    }
                    else if (mxUdfDefList[iCount].Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        // String fields add MustBeUserOrGroupKey, MustBeUserKey and the two
                        // character limits to the common properties. The string Value is copied
                        // back even when null.
                        AssignedUdfList[iCount].Field = new MxString();
                        ((MxString)(AssignedUdfList[iCount].Field)).MustBeUserOrGroupKey = ((Valraria.Data.MxString)(mxUdfDefList[iCount].Field)).MustBeUserOrGroupKey;
                        ((MxString)(AssignedUdfList[iCount].Field)).MustBeUserKey = ((Valraria.Data.MxString)(mxUdfDefList[iCount].Field)).MustBeUserKey;
                        ((MxString)(AssignedUdfList[iCount].Field)).MaximumCharacters = ((Valraria.Data.MxString)(mxUdfDefList[iCount].Field)).MaximumCharacters;
                        ((MxString)(AssignedUdfList[iCount].Field)).MinimumCharacters = ((Valraria.Data.MxString)(mxUdfDefList[iCount].Field)).MinimumCharacters;
                        ((MxString)(AssignedUdfList[iCount].Field)).Value = ((Valraria.Data.MxString)(mxUdfDefList[iCount].Field)).Value;
                        ((MxString)(AssignedUdfList[iCount].Field)).Key = ((Valraria.Data.MxString)(mxUdfDefList[iCount].Field)).Key;
                        ((MxString)(AssignedUdfList[iCount].Field)).OptionListDefined = ((Valraria.Data.MxString)(mxUdfDefList[iCount].Field)).OptionListDefined;
                        ((MxString)(AssignedUdfList[iCount].Field)).OptionListExclusive = ((Valraria.Data.MxString)(mxUdfDefList[iCount].Field)).OptionListExclusive;
                        ((MxString)(AssignedUdfList[iCount].Field)).Mandatory = ((Valraria.Data.MxString)(mxUdfDefList[iCount].Field)).Mandatory;
                        ((MxString)(AssignedUdfList[iCount].Field)).OptionListId = ((Valraria.Data.MxString)(mxUdfDefList[iCount].Field)).OptionListId;
                        ((MxString)(AssignedUdfList[iCount].Field)).ResourceId = ((Valraria.Data.MxString)(mxUdfDefList[iCount].Field)).ResourceId;
                        ((MxString)(AssignedUdfList[iCount].Field)).Modifiable = ((Valraria.Data.MxString)(mxUdfDefList[iCount].Field)).Modifiable;
                        ((MxString)(AssignedUdfList[iCount].Field)).FieldLabel = ((Valraria.Data.MxString)(mxUdfDefList[iCount].Field)).FieldLabel;
                        ((MxString)(AssignedUdfList[iCount].Field)).FieldName = ((Valraria.Data.MxString)(mxUdfDefList[iCount].Field)).FieldName;
                        ((MxString)(AssignedUdfList[iCount].Field)).Tag = ((Valraria.Data.MxString)(mxUdfDefList[iCount].Field)).Tag;
                    }
                    else if (mxUdfDefList[iCount].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        // Boolean fields have no range or length limits, so only Value and the
                        // common properties are copied.
                        AssignedUdfList[iCount].Field = new MxBoolean();
                        ((MxBoolean)(AssignedUdfList[iCount].Field)).Value = ((Valraria.Data.MxBoolean)(mxUdfDefList[iCount].Field)).Value;
                        ((MxBoolean)(AssignedUdfList[iCount].Field)).Key = ((Valraria.Data.MxBoolean)(mxUdfDefList[iCount].Field)).Key;
                        ((MxBoolean)(AssignedUdfList[iCount].Field)).OptionListDefined = ((Valraria.Data.MxBoolean)(mxUdfDefList[iCount].Field)).OptionListDefined;
                        ((MxBoolean)(AssignedUdfList[iCount].Field)).OptionListExclusive = ((Valraria.Data.MxBoolean)(mxUdfDefList[iCount].Field)).OptionListExclusive;
                        ((MxBoolean)(AssignedUdfList[iCount].Field)).Mandatory = ((Valraria.Data.MxBoolean)(mxUdfDefList[iCount].Field)).Mandatory;
                        ((MxBoolean)(AssignedUdfList[iCount].Field)).OptionListId = ((Valraria.Data.MxBoolean)(mxUdfDefList[iCount].Field)).OptionListId;
                        ((MxBoolean)(AssignedUdfList[iCount].Field)).ResourceId = ((Valraria.Data.MxBoolean)(mxUdfDefList[iCount].Field)).ResourceId;
                        ((MxBoolean)(AssignedUdfList[iCount].Field)).Modifiable = ((Valraria.Data.MxBoolean)(mxUdfDefList[iCount].Field)).Modifiable;
                        ((MxBoolean)(AssignedUdfList[iCount].Field)).FieldLabel = ((Valraria.Data.MxBoolean)(mxUdfDefList[iCount].Field)).FieldLabel;
                        ((MxBoolean)(AssignedUdfList[iCount].Field)).FieldName = ((Valraria.Data.MxBoolean)(mxUdfDefList[iCount].Field)).FieldName;
                        ((MxBoolean)(AssignedUdfList[iCount].Field)).Tag = ((Valraria.Data.MxBoolean)(mxUdfDefList[iCount].Field)).Tag;
                    }
                    else if (mxUdfDefList[iCount].Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        // Double fields add DecimalPlaces and a MaximumValue and MinimumValue pair
                        // to the common properties.
                        AssignedUdfList[iCount].Field = new MxDouble();
                        ((MxDouble)(AssignedUdfList[iCount].Field)).DecimalPlaces = ((Valraria.Data.MxDouble)(mxUdfDefList[iCount].Field)).DecimalPlaces;
                        ((MxDouble)(AssignedUdfList[iCount].Field)).MaximumValue = ((Valraria.Data.MxDouble)(mxUdfDefList[iCount].Field)).MaximumValue;
                        ((MxDouble)(AssignedUdfList[iCount].Field)).MinimumValue = ((Valraria.Data.MxDouble)(mxUdfDefList[iCount].Field)).MinimumValue;
                        ((MxDouble)(AssignedUdfList[iCount].Field)).Value = ((Valraria.Data.MxDouble)(mxUdfDefList[iCount].Field)).Value;
                        ((MxDouble)(AssignedUdfList[iCount].Field)).Key = ((Valraria.Data.MxDouble)(mxUdfDefList[iCount].Field)).Key;
                        ((MxDouble)(AssignedUdfList[iCount].Field)).OptionListDefined = ((Valraria.Data.MxDouble)(mxUdfDefList[iCount].Field)).OptionListDefined;
                        ((MxDouble)(AssignedUdfList[iCount].Field)).OptionListExclusive = ((Valraria.Data.MxDouble)(mxUdfDefList[iCount].Field)).OptionListExclusive;
                        ((MxDouble)(AssignedUdfList[iCount].Field)).Mandatory = ((Valraria.Data.MxDouble)(mxUdfDefList[iCount].Field)).Mandatory;
                        ((MxDouble)(AssignedUdfList[iCount].Field)).OptionListId = ((Valraria.Data.MxDouble)(mxUdfDefList[iCount].Field)).OptionListId;
                        ((MxDouble)(AssignedUdfList[iCount].Field)).ResourceId = ((Valraria.Data.MxDouble)(mxUdfDefList[iCount].Field)).ResourceId;
                        ((MxDouble)(AssignedUdfList[iCount].Field)).Modifiable = ((Valraria.Data.MxDouble)(mxUdfDefList[iCount].Field)).Modifiable;
                        ((MxDouble)(AssignedUdfList[iCount].Field)).FieldLabel = ((Valraria.Data.MxDouble)(mxUdfDefList[iCount].Field)).FieldLabel;
                        ((MxDouble)(AssignedUdfList[iCount].Field)).FieldName = ((Valraria.Data.MxDouble)(mxUdfDefList[iCount].Field)).FieldName;
                        ((MxDouble)(AssignedUdfList[iCount].Field)).Tag = ((Valraria.Data.MxDouble)(mxUdfDefList[iCount].Field)).Tag;
                    }
                    else if (mxUdfDefList[iCount].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        // Date-time fields copy NullPossible and all three value parts. The three
                        // pattern properties come from static members of Valraria.Data.MxDateTime,
                        // as for the key-field dates, so every field reports the same patterns.
                        AssignedUdfList[iCount].Field = new MxDateTime();
                        ((MxDateTime)(AssignedUdfList[iCount].Field)).NullPossible = ((Valraria.Data.MxDateTime)(mxUdfDefList[iCount].Field)).NullPossible;
                        ((MxDateTime)(AssignedUdfList[iCount].Field)).TimeValue = ((Valraria.Data.MxDateTime)(mxUdfDefList[iCount].Field)).TimeValue;
                        ((MxDateTime)(AssignedUdfList[iCount].Field)).DateValue = ((Valraria.Data.MxDateTime)(mxUdfDefList[iCount].Field)).DateValue;
                        ((MxDateTime)(AssignedUdfList[iCount].Field)).Value = ((Valraria.Data.MxDateTime)(mxUdfDefList[iCount].Field)).Value;
                        ((MxDateTime)(AssignedUdfList[iCount].Field)).MxTimePattern= Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime)(AssignedUdfList[iCount].Field)).MxDatePattern= Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime)(AssignedUdfList[iCount].Field)).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)(AssignedUdfList[iCount].Field)).Key = ((Valraria.Data.MxDateTime)(mxUdfDefList[iCount].Field)).Key;
                        ((MxDateTime)(AssignedUdfList[iCount].Field)).OptionListDefined = ((Valraria.Data.MxDateTime)(mxUdfDefList[iCount].Field)).OptionListDefined;
                        ((MxDateTime)(AssignedUdfList[iCount].Field)).OptionListExclusive = ((Valraria.Data.MxDateTime)(mxUdfDefList[iCount].Field)).OptionListExclusive;
                        ((MxDateTime)(AssignedUdfList[iCount].Field)).Mandatory = ((Valraria.Data.MxDateTime)(mxUdfDefList[iCount].Field)).Mandatory;
                        ((MxDateTime)(AssignedUdfList[iCount].Field)).OptionListId = ((Valraria.Data.MxDateTime)(mxUdfDefList[iCount].Field)).OptionListId;
                        ((MxDateTime)(AssignedUdfList[iCount].Field)).ResourceId = ((Valraria.Data.MxDateTime)(mxUdfDefList[iCount].Field)).ResourceId;
                        ((MxDateTime)(AssignedUdfList[iCount].Field)).Modifiable = ((Valraria.Data.MxDateTime)(mxUdfDefList[iCount].Field)).Modifiable;
                        ((MxDateTime)(AssignedUdfList[iCount].Field)).FieldLabel = ((Valraria.Data.MxDateTime)(mxUdfDefList[iCount].Field)).FieldLabel;
                        ((MxDateTime)(AssignedUdfList[iCount].Field)).FieldName = ((Valraria.Data.MxDateTime)(mxUdfDefList[iCount].Field)).FieldName;
                        ((MxDateTime)(AssignedUdfList[iCount].Field)).Tag = ((Valraria.Data.MxDateTime)(mxUdfDefList[iCount].Field)).Tag;
                    }
                    else if (mxUdfDefList[iCount].Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        // Long fields carry the same MaximumValue and MinimumValue pair as integer
                        // fields.
                        AssignedUdfList[iCount].Field = new MxLong();
                        ((MxLong)(AssignedUdfList[iCount].Field)).MaximumValue = ((Valraria.Data.MxLong)(mxUdfDefList[iCount].Field)).MaximumValue;
                        ((MxLong)(AssignedUdfList[iCount].Field)).MinimumValue = ((Valraria.Data.MxLong)(mxUdfDefList[iCount].Field)).MinimumValue;
                        ((MxLong)(AssignedUdfList[iCount].Field)).Value = ((Valraria.Data.MxLong)(mxUdfDefList[iCount].Field)).Value;
                        ((MxLong)(AssignedUdfList[iCount].Field)).Key = ((Valraria.Data.MxLong)(mxUdfDefList[iCount].Field)).Key;
                        ((MxLong)(AssignedUdfList[iCount].Field)).OptionListDefined = ((Valraria.Data.MxLong)(mxUdfDefList[iCount].Field)).OptionListDefined;
                        ((MxLong)(AssignedUdfList[iCount].Field)).OptionListExclusive = ((Valraria.Data.MxLong)(mxUdfDefList[iCount].Field)).OptionListExclusive;
                        ((MxLong)(AssignedUdfList[iCount].Field)).Mandatory = ((Valraria.Data.MxLong)(mxUdfDefList[iCount].Field)).Mandatory;
                        ((MxLong)(AssignedUdfList[iCount].Field)).OptionListId = ((Valraria.Data.MxLong)(mxUdfDefList[iCount].Field)).OptionListId;
                        ((MxLong)(AssignedUdfList[iCount].Field)).ResourceId = ((Valraria.Data.MxLong)(mxUdfDefList[iCount].Field)).ResourceId;
                        ((MxLong)(AssignedUdfList[iCount].Field)).Modifiable = ((Valraria.Data.MxLong)(mxUdfDefList[iCount].Field)).Modifiable;
                        ((MxLong)(AssignedUdfList[iCount].Field)).FieldLabel = ((Valraria.Data.MxLong)(mxUdfDefList[iCount].Field)).FieldLabel;
                        ((MxLong)(AssignedUdfList[iCount].Field)).FieldName = ((Valraria.Data.MxLong)(mxUdfDefList[iCount].Field)).FieldName;
                        ((MxLong)(AssignedUdfList[iCount].Field)).Tag = ((Valraria.Data.MxLong)(mxUdfDefList[iCount].Field)).Tag;
                    }
                    else if (mxUdfDefList[iCount].Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        // The caller-side table gets a new Option array sized from the data-layer
                        // Items count. The caller's own items, which were never sent on input, are
                        // replaced.
                        AssignedUdfList[iCount].Field = new MxTable();
                        ((MxTable)(AssignedUdfList[iCount].Field)).Items = new Option[((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).Items.Count];
                        // Every option is rebuilt property by property with the same ten
                        // assignments used for the definition-level Items above.
                        for (tmp = 0; tmp < ((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).Items.Count; tmp++)
                        {
                            ((MxTable)(AssignedUdfList[iCount].Field)).Items[tmp] = new Option();
                            ((MxTable)(AssignedUdfList[iCount].Field)).Items[tmp].Tag = ((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).Items[tmp].Tag;
                            ((MxTable)(AssignedUdfList[iCount].Field)).Items[tmp].Default = ((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).Items[tmp].Default;
                            ((MxTable)(AssignedUdfList[iCount].Field)).Items[tmp].Inactive = ((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).Items[tmp].Inactive;
                            ((MxTable)(AssignedUdfList[iCount].Field)).Items[tmp].AlternateSortValue = ((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).Items[tmp].AlternateSortValue;
                            ((MxTable)(AssignedUdfList[iCount].Field)).Items[tmp].FieldValue = ((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).Items[tmp].FieldValue;
                            ((MxTable)(AssignedUdfList[iCount].Field)).Items[tmp].DisplayValue = ((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).Items[tmp].DisplayValue;
                            ((MxTable)(AssignedUdfList[iCount].Field)).Items[tmp].InternalOptionListId = ((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).Items[tmp].InternalOptionListId;
                            ((MxTable)(AssignedUdfList[iCount].Field)).Items[tmp].OptionListId = ((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).Items[tmp].OptionListId;
                            ((MxTable)(AssignedUdfList[iCount].Field)).Items[tmp].OwnerAddressBook = ((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).Items[tmp].OwnerAddressBook;
                            ((MxTable)(AssignedUdfList[iCount].Field)).Items[tmp].Key = ((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).Items[tmp].Key;
                        }
                        ((MxTable)(AssignedUdfList[iCount].Field)).Key = ((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).Key;
                        ((MxTable)(AssignedUdfList[iCount].Field)).OptionListDefined = ((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).OptionListDefined;
                        ((MxTable)(AssignedUdfList[iCount].Field)).OptionListExclusive = ((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).OptionListExclusive;
                        ((MxTable)(AssignedUdfList[iCount].Field)).Mandatory = ((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).Mandatory;
                        ((MxTable)(AssignedUdfList[iCount].Field)).OptionListId = ((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).OptionListId;
                        ((MxTable)(AssignedUdfList[iCount].Field)).ResourceId = ((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).ResourceId;
                        ((MxTable)(AssignedUdfList[iCount].Field)).Modifiable = ((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).Modifiable;
                        ((MxTable)(AssignedUdfList[iCount].Field)).FieldLabel = ((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).FieldLabel;
                        ((MxTable)(AssignedUdfList[iCount].Field)).FieldName = ((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).FieldName;
                        ((MxTable)(AssignedUdfList[iCount].Field)).Tag = ((Valraria.Data.MxTable)(mxUdfDefList[iCount].Field)).Tag;
                    }
                    else
                    {
                        // No new object is created in this branch, so
                        // AssignedUdfList[iCount].Field is still null from the constructor unless
                        // UdfDefinition creates one itself. Only the common field properties are
                        // copied; type-specific values are not carried over here.
                        AssignedUdfList[iCount].Field.Key = mxUdfDefList[iCount].Field.Key;
                        AssignedUdfList[iCount].Field.OptionListDefined = mxUdfDefList[iCount].Field.OptionListDefined;
                        AssignedUdfList[iCount].Field.OptionListExclusive = mxUdfDefList[iCount].Field.OptionListExclusive;
                        AssignedUdfList[iCount].Field.Mandatory = mxUdfDefList[iCount].Field.Mandatory;
                        AssignedUdfList[iCount].Field.OptionListId = mxUdfDefList[iCount].Field.OptionListId;
                        AssignedUdfList[iCount].Field.ResourceId= mxUdfDefList[iCount].Field.ResourceId;
                        AssignedUdfList[iCount].Field.Modifiable= mxUdfDefList[iCount].Field.Modifiable;
                        AssignedUdfList[iCount].Field.FieldLabel= mxUdfDefList[iCount].Field.FieldLabel;
                        AssignedUdfList[iCount].Field.FieldName= mxUdfDefList[iCount].Field.FieldName;
                        AssignedUdfList[iCount].Field.Tag = mxUdfDefList[iCount].Field.Tag;
                    }
                }
            }
            
        }
        catch (Valraria.Data.MxException exc)
        {
            // Only MxException is turned into an error result. Any partial copy-back already
            // written to KfDefList or AssignedUdfList before the throw stays in the caller's
            // objects.
            bReturn = false;
            // The ErrorMessage is created only here, so a non-null errMsg always goes together
            // with a false result.
            errMsg = new ErrorMessage();
            // Detail and Message are taken directly from the exception's ErrorDetail and
            // ErrorMessage; nothing is added or reworded here.
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }
        
        // The result is true when no MxException was caught and false when one was; any other
        // exception leaves the method before this line.
        return bReturn;
    }
}
